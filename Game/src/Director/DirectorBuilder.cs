using VikingEngine;

namespace Game{
    /// <summary>
    /// The level's director, which plays the opening and the ending.
    /// </summary>
    class DirectorBuilder : GameObjectBuilder{
        public DirectorBuilder(){
            Name = "director";
            AddComponent<AudioSource>();
            AddComponent<DirectorBehaviour>();
        }
    }
}
