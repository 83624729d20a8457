using VikingEngine;

namespace Game{
    /// <summary>
    /// An undrawn solid block.
    /// </summary>
    class InvisibleBlockBuilder : GameObjectBuilder{
        public InvisibleBlockBuilder(){
            AddTag("secret");
            AddComponent<Collider>();
        }
    }
}
