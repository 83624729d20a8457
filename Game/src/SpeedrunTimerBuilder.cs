using VikingEngine;

namespace Game{
    /// <summary>
    /// Puts the speedrun timer texts into the level.
    /// </summary>
    class SpeedrunTimerBuilder : GameObjectBuilder{
        public SpeedrunTimerBuilder(){
            AddComponent<SpeedrunTimerBehaviour>();
        }
    }
}
