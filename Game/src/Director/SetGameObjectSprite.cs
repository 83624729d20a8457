/*
 * Swaps the sprite on a named object's SpriteRenderer, then ends after the optional wait, which
 * defaults to zero.
 */
using VikingEngine;

namespace Game.Director
{
    internal class SetGameObjectSprite : Keyframe
    {
        private string gameObjectName;
        private string newSprite;

        public SetGameObjectSprite(string gameObjectName, string newSprite, float waitTime = 0f) : base(waitTime)
        {
            this.gameObjectName = gameObjectName;
            this.newSprite = newSprite;
        }

        protected override void OnKeyframeStart()
        {
            var spriteRenderer = GameWorld.I.GetActiveScene().FindObjectByName(gameObjectName).GetComponent<SpriteRenderer>();
            spriteRenderer.Sprite = newSprite;
            // The source rectangle is cleared after the sprite change, so a rectangle chosen for
            // the previous sprite is not carried over to the new one.
            spriteRenderer.SourceRectangle = Microsoft.Xna.Framework.Rectangle.Empty;
            EndKeyframe();
        }

        protected override void OnKeyframeUpdate()
        {
        }

        protected override void OnKeyframeEnd()
        {
        }

        protected override void OnKeyframeEndEarly()
        {
        }
    }
}
