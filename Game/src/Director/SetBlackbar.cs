/*
 * A zero-wait keyframe that shows or hides the director's black bars. It switches the speedrun
 * timer's colour to match: white while the bars show, black while they are hidden.
 */
using Microsoft.Xna.Framework;

namespace Game.Director
{
    internal class SetBlackbar : Keyframe
    {
        private bool value;

        public SetBlackbar(bool value) : base(0f)
        {
            this.value = value;
        }

        protected override void OnKeyframeStart()
        {
            if (value)
            {
                DirectorBehaviour.ShowBlackbars();
                SpeedrunTimerBehaviour.SetColor(Color.White);
            }
            else
            {
                DirectorBehaviour.HideBlackbars();
                SpeedrunTimerBehaviour.SetColor(Color.Black);
            }
            // The keyframe ends at once, so the next keyframe starts within the same call.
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
