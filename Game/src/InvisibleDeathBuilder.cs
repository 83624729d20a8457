using VikingEngine;

namespace Game{
    /// <summary>
    /// An undrawn tile that kills on touch.
    /// </summary>
    class InvisibleDeathBuilder : GameObjectBuilder{
        public InvisibleDeathBuilder(){
            AddTag("ouch");
            AddTag("secret");
            AddComponent<Collider>().isSolid = false;
        }
    }
}
