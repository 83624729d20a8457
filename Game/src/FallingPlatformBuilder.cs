using VikingEngine;

namespace Game{
    /// <summary>
    /// A solid block that shakes after about half a second of being stood on, falls after one
    /// second and is back three seconds later.
    /// </summary>
    class FallingPlatformBuilder : GameObjectBuilder{
        public FallingPlatformBuilder(){
            AddSprite("Sprites/Game/falling_block", (int)GameObjectLayers.Blocks);
            AddComponent<Collider>();
            AddComponent<Physics>();
            AddComponent<AudioSource>();

            FallingBlockBehaviour fallingBlockBehaviour = AddComponent<FallingBlockBehaviour>();
            fallingBlockBehaviour.Temper = 2;
            fallingBlockBehaviour.CoolRate = 1;
            fallingBlockBehaviour.GrudgeTime = 0.2f;
            fallingBlockBehaviour.MaxAnger = 2;
            fallingBlockBehaviour.ShakeAnger = 1;
            fallingBlockBehaviour.ShakeAmount = 8;
            fallingBlockBehaviour.ShakeDelay = 0.05f;
            fallingBlockBehaviour.RespawnDelay = 3;
            fallingBlockBehaviour.FallVelocity = 1;
            fallingBlockBehaviour.FallRotationSpeed = 90;
            fallingBlockBehaviour.FallExtraGravity = 1;
        }
    }
}
