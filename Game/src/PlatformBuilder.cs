using VikingEngine;

namespace Game{
    /// <summary>
    /// A solid one-tile block.
    /// </summary>
    class PlatformBuilder : GameObjectBuilder{
        public PlatformBuilder(){
            AddSprite("Sprites/Game/block", (int)GameObjectLayers.Blocks);
            AddComponent<Collider>();
        }
    }
}
