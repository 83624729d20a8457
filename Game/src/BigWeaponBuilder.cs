using Microsoft.Xna.Framework;
using VikingEngine;

namespace Game{
    /// <summary>
    /// The gun, named "gun": its four frames are stepped one at a time with NextFrame, and the
    /// player touching it starts the ending.
    /// </summary>
    class BigWeaponBuilder : GameObjectBuilder{
        public BigWeaponBuilder(){
            Name = "gun";
            Transform.Size = new Vector2(3, 1.5f);
            AddSprite(null, (int)GameObjectLayers.Objects);
            AddComponent<Animator>().Animation = new Animation {
                sprite = "Sprites/Cinematics/Gun/gun",
                rectangles = Animation.GenerateHorizontalRectangles(256, 128, 4),
                fps = 1,
                loop = false,
                startFrame = 0,
                autoStart = false
            };
            AddComponent<Collider>().isSolid = false;
        }
    }
}
