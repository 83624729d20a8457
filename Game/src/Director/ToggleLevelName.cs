/*
 * A zero-duration director keyframe that shows or hides the director's level-name text. It sets
 * the text's Enabled flag to the stored value and then ends straight away.
 */
namespace Game.Director
{
    class ToggleLevelName : Keyframe
    {
        bool value;

        public ToggleLevelName(bool value) : base(0)
        {
            this.value = value;
        }

        protected override void OnKeyframeStart()
        {
            DirectorBehaviour.I.LevelNameText.Enabled = value;
            EndKeyframe();
        }

        protected override void OnKeyframeUpdate() { }
        protected override void OnKeyframeEnd() { }
        protected override void OnKeyframeEndEarly() { }
    }
}
