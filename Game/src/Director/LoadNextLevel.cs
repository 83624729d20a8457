/*
 * A zero-wait keyframe that asks SceneManager to load the next level, then ends at once so the
 * director moves on within the same start call.
 */
namespace Game.Director
{
    internal class LoadNextLevel : Keyframe
    {
        public LoadNextLevel() : base(0.0f)
        {
        }

        protected override void OnKeyframeStart()
        {
            SceneManager.LoadNextLevel();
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
