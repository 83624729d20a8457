/*
 * A zero-wait keyframe that pauses the speedrun timer when built with true and resumes it with
 * false, through the static SetPause, then ends at once.
 */
namespace Game.Director
{
    class PauseTimer : Keyframe
    {
        private bool value;

        public PauseTimer(bool value) : base(0f)
        {
            this.value = value;
        }

        protected override void OnKeyframeStart()
        {
            SpeedrunTimerBehaviour.SetPause(value);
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
