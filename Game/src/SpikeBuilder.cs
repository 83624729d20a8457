using VikingEngine;

namespace Game{
    /// <summary>
    /// Spikes that kill on touch; LevelLoader turns them away from the block they stand on.
    /// </summary>
    class SpikeBuilder : GameObjectBuilder{
        public SpikeBuilder(){
            AddTag("ouch");
            AddSprite("Sprites/Game/spikes", (int)GameObjectLayers.Objects);
            AddComponent<Collider>().isSolid = false;
        }
    }
}
