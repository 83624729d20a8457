/*
 * A zero-duration director keyframe. On start it finds the scene object named "player", passes the
 * stored flag to that object's PlayerCinematic component, and then ends itself straight away.
 */
using VikingEngine;

namespace Game.Director
{
    class SetPlayerControls : Keyframe
    {
        bool value;
        public SetPlayerControls(bool value) : base(0)
        {
            this.value = value;
        }

        protected override void OnKeyframeStart()
        {
            GameObject gameObject = GameWorld.I.GetActiveScene().FindObjectByName("player", false);
            gameObject.GetComponent<PlayerCinematic>().SetPlayerControls(value);
            EndKeyframe();
        }
        protected override void OnKeyframeUpdate() { }
        protected override void OnKeyframeEnd() { }
        protected override void OnKeyframeEndEarly() { }
    }
}
