/*
 * Builds a checkpoint flag as a non-solid trigger tagged "checkpoint", whose Animator starts on
 * the down picture. Both pictures are shared static single-frame animations cut from one sheet, so
 * a change of look is just another Animation assigned to the same Animator.
 */
using Microsoft.Xna.Framework;
using VikingEngine;

namespace Game{
    /// <summary>
    /// A flag the player respawns at once touched; it shows down until then and up after.
    /// </summary>
    class CheckPointBuilder : GameObjectBuilder{
        /// <summary>
        /// This is the left 64 by 128 cell of the sheet. It has one frame and autoStart off, so the
        /// Animator just holds it.
        /// </summary>
        public static Animation CheckpointDownAnimation = new Animation {
            sprite = "Sprites/Game/checkpoint",
            rectangles = new Rectangle[] { new Rectangle(0, 0, 64, 128) },
            fps = 1,
            loop = false,
            startFrame = 0,
            autoStart = false
        };

        /// <summary>
        /// This is the same sheet's next cell, starting at x 64.
        /// </summary>
        public static Animation CheckpointUpAnimation = new Animation {
            sprite = "Sprites/Game/checkpoint",
            rectangles = new Rectangle[] { new Rectangle(64, 0, 64, 128) },
            fps = 1,
            loop = false,
            startFrame = 0,
            autoStart = false
        };

        public CheckPointBuilder(){
            AddTag("checkpoint");
            Transform.Size = new Vector2(1, 2);
            AddSprite(null, (int)GameObjectLayers.Objects);
            AddComponent<Animator>().Animation = CheckpointDownAnimation;
            // The collider is not solid, so the player passes through and the touch only raises
            // the collider's events.
            AddComponent<Collider>().isSolid = false;
        }
    }
}
