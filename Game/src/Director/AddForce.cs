/*
 * Sets the bounciness of a named scene object's Physics component and adds a one-off velocity to
 * it, then ends after the given wait.
 */
using Microsoft.Xna.Framework;
using VikingEngine;

namespace Game.Director
{
    internal class AddForce : Keyframe
    {
        private Vector2 force;
        private float bounciness;
        private string gameObjectName;

        public AddForce(string gameObjectName, Vector2 force, float bounciness, float waitTime) : base(waitTime)
        {
            this.bounciness = bounciness;
            this.force = force;
            this.gameObjectName = gameObjectName;
        }

        protected override void OnKeyframeStart()
        {
            // The object is looked up by name when the keyframe starts, so it only has to exist in
            // the active scene by then.
            Physics phys = GameWorld.I.GetActiveScene().FindObjectByName(gameObjectName).GetComponent<Physics>();
            phys.bounciness = bounciness;
            phys.AddVelocity(force);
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
