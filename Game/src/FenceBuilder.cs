using Microsoft.Xna.Framework;
using VikingEngine;

namespace Game{
    /// <summary>
    /// The fence, named "fence", behind the treasure; LevelScene frames the level up to it.
    /// </summary>
    class FenceBuilder : GameObjectBuilder{
        public FenceBuilder(){
            Name = "fence";
            Transform.Size = new Vector2(1, 2);
            AddSprite("Sprites/Cinematics/Fence/fence", (int)GameObjectLayers.Background);
        }
    }
}
