/*
 * A zero-duration director keyframe. On start it finds the object named "camera", sets its
 * CameraBehaviour.DisableWindow to the inverse of the stored flag, and then ends straight away.
 */
using VikingEngine;

namespace Game.Director
{
    class ToggleCameraWindow : Keyframe
    {
        bool value;
        public ToggleCameraWindow(bool value) : base(0)
        {
            this.value = value;
        }

        protected override void OnKeyframeStart()
        {
            GameObject gameObject = GameWorld.I.GetActiveScene().FindObjectByName("camera", false);

            // The flag is inverted here: true turns the window on and false turns it off.
            gameObject.GetComponent<CameraBehaviour>().DisableWindow = !value;
            EndKeyframe();
        }
        protected override void OnKeyframeUpdate() { }
        protected override void OnKeyframeEnd() { }
        protected override void OnKeyframeEndEarly() { }
    }
}
