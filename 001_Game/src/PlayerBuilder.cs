using Microsoft.Xna.Framework;

using VikingEngine;

namespace Game{
    /// <summary>
    /// Builder with no setup of its own here.
    /// </summary>
    class PlayerBuilder : GameObjectBuilder{
        public PlayerBuilder(){}
    }
}
