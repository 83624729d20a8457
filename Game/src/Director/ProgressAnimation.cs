/*
 * Advances the Animator of a named scene object by one frame with NextFrame, then ends after the
 * given wait. Several of these in a row step the animation that many frames.
 */
using VikingEngine;

namespace Game.Director
{
    internal class ProgressAnimation : Keyframe
    {
        private string gameObjectName;

        public ProgressAnimation(string gameObjectName, float waitTime) : base(waitTime)
        {
            this.gameObjectName = gameObjectName;
        }

        protected override void OnKeyframeStart()
        {
            GameWorld.I.GetActiveScene().FindObjectByName(gameObjectName).GetComponent<Animator>().NextFrame();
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
