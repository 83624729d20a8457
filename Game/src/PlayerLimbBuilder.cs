using VikingEngine;

namespace Game{
    /// <summary>
    /// A piece of the player that flies off in a random direction and bounces on the ground.
    /// </summary>
    class PlayerLimbBuilder : GameObjectBuilder{
        public PlayerLimbBuilder(){
            AddSprite(null, (int)GameObjectLayers.Effects);
            AddComponent<Collider>();
            Physics physics = AddComponent<Physics>();
            physics.bounciness = 0.5f;
            physics.SetVelocity(Rng.OnUnitCircle * 6 + Vector2Extension.Up * 6);
        }
    }
}
