/*
 * Sets up a hazard tagged "ouch" whose collider is a non-solid circle, so touching it raises
 * collision events without blocking movement.
 */
using VikingEngine;

namespace Game{
    /// <summary>
    /// A spinning round blade that kills on touch.
    /// </summary>
    class SawBladeBuilder : GameObjectBuilder{
        public SawBladeBuilder(){
            AddTag("ouch");
            AddSprite("Sprites/Game/saw_blade", (int)GameObjectLayers.Objects);
            Collider collider = AddComponent<Collider>();
            // Replaces the rectangle shape that the Collider constructor gives every collider.
            collider.Shape = new ColliderCircle(Transform);
            collider.isSolid = false;
            AddComponent<RotatingComponent>().RotationSpeed = 360;
        }
    }
}
