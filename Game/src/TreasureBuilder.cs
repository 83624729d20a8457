/*
 * Builds the treasure as a named, solid physics body whose Animator holds a single 128 by 128
 * frame. The ending reaches deadAnimation through the static field, swaps it in by name and then
 * pushes the body.
 */
using Microsoft.Xna.Framework;
using VikingEngine;

namespace Game{
    /// <summary>
    /// The treasure, named "treasure", a body that the ending's shot sends flying.
    /// </summary>
    class TreasureBuilder : GameObjectBuilder{
        /// <summary>
        /// This is a separate static instance from the living animation, so assigning it makes the
        /// Animator switch and show its frame.
        /// </summary>
        public static Animation deadAnimation = new Animation {
            sprite = "Sprites/Cinematics/Treasure/treasure_dead",
            rectangles = Animation.GenerateHorizontalRectangles(128, 128, 1),
            fps = 1,
            loop = false,
            startFrame = 0,
            autoStart = false
        };

        public TreasureBuilder(){
            Name = "treasure";
            Transform.Size = new Vector2(1.2f, 1.2f);
            // No sprite name is given here, because assigning the animation below lets the
            // Animator set the sprite.
            AddSprite(null, (int)GameObjectLayers.Characters);
            AddComponent<Animator>().Animation = new Animation {
                sprite = "Sprites/Cinematics/Treasure/treasure",
                rectangles = Animation.GenerateHorizontalRectangles(128, 128, 1),
                fps = 1,
                loop = false,
                startFrame = 0,
                autoStart = false
            };
            AddComponent<Physics>();
            AddComponent<Collider>();
        }
    }
}
