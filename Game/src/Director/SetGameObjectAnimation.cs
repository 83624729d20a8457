/*
 * Replaces the Animation on a named object's Animator with one supplied at construction, then ends
 * after the optional wait, which defaults to zero.
 */
using VikingEngine;

namespace Game.Director
{
    class SetGameObjectAnimation : Keyframe
    {
        private string gameObjectName;
        private Animation newAnimation;

        public SetGameObjectAnimation(string gameObjectName, Animation newAnimation, float waitTime = 0f) : base(waitTime)
        {
            this.gameObjectName = gameObjectName;
            this.newAnimation = newAnimation;
        }

        protected override void OnKeyframeStart()
        {
            // The same Animation instance is assigned each time this keyframe runs.
            GameWorld.I.GetActiveScene().FindObjectByName(gameObjectName).GetComponent<Animator>().Animation = newAnimation;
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
