/*
 * Shows or hides the FadeBehaviour on the scene object named "camera", passing the lerp flag
 * straight through, then ends after the wait.
 */
using VikingEngine;

namespace Game.Director
{
    class SetFade : Keyframe
    {
        private bool value;
        private bool lerp;

        public SetFade(bool value, bool lerp, float waitTime) : base(waitTime)
        {
            this.value = value;
            this.lerp = lerp;
        }

        protected override void OnKeyframeStart()
        {
            if (value)
            {
                GameWorld.I.GetActiveScene().FindObjectByName("camera").GetComponent<FadeBehaviour>().Show(lerp);
            }
            else
            {
                GameWorld.I.GetActiveScene().FindObjectByName("camera").GetComponent<FadeBehaviour>().Hide(lerp);
            }
            // The wait only delays the next keyframe after this call; nothing here waits on the
            // fade itself.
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
