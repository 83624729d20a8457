using VikingEngine;

namespace Game{
    /// <summary>
    /// A solid block of its own look, on the way to King Levi.
    /// </summary>
    class LeviBlockBuilder : GameObjectBuilder{
        public LeviBlockBuilder(){
            AddTag("secret");
            AddSprite("Sprites/Game/levi_block", (int)GameObjectLayers.Blocks);
            AddComponent<Collider>();
        }
    }
}
