/*
 * A zero-wait keyframe that sets the SpriteEffects on a named object's SpriteRenderer. The value
 * replaces any flip already set rather than combining with it.
 */
using Microsoft.Xna.Framework.Graphics;
using VikingEngine;

namespace Game.Director
{
    class SetGameObjectSpriteEffect : Keyframe
    {
        private SpriteEffects spriteEffects;
        private string gameObjectName;

        public SetGameObjectSpriteEffect(string gameObjectName, SpriteEffects spriteEffects) : base(0f)
        {
            this.spriteEffects = spriteEffects;
            this.gameObjectName = gameObjectName;
        }

        protected override void OnKeyframeStart()
        {
            GameWorld.I.GetActiveScene().FindObjectByName(gameObjectName).GetComponent<SpriteRenderer>().SpriteEffects = spriteEffects;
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
