/*
 * Points the component on the scene object named "camera" at a named target and optionally sets
 * its target height. It either snaps the camera onto the target or, with lerp on, leaves the
 * position alone. It then ends after the wait.
 */
using VikingEngine;

namespace Game.Director
{
    internal class MoveCamera : Keyframe
    {
        private string targetGameObjectName;
        private bool lerp;
        private float height;

        public MoveCamera(string targetGameObjectName, bool useLerp, float waitTime, float targetHeight = -1f) : base(waitTime)
        {
            this.targetGameObjectName = targetGameObjectName;
            this.lerp = useLerp;
            this.height = targetHeight;
        }

        protected override void OnKeyframeStart()
        {
            CameraBehaviour cam = GameWorld.I.GetActiveScene().FindObjectByName("camera").GetComponent<CameraBehaviour>();
            cam.Target = GameWorld.I.GetActiveScene().FindObjectByName(targetGameObjectName).Transform;
            // The default of -1 means keep the camera's current height, so a height of exactly -1
            // cannot be requested.
            if (height != -1f)
            {
                cam.TargetHeight = height;
            }
            if (!lerp)
            {
                cam.gameObject.Transform.Position = cam.Target.gameObject.Transform.Position;
            }
            EndKeyframe();
        }

        protected override void OnKeyframeEndEarly()
        {
            CameraBehaviour cam = GameWorld.I.GetActiveScene().FindObjectByName("camera").GetComponent<CameraBehaviour>();
            // Skipping always snaps the camera onto its target, even when lerp was asked for, so a
            // skipped cutscene ends with the camera already there.
            cam.gameObject.Transform.Position = cam.Target.gameObject.Transform.Position;
        }

        protected override void OnKeyframeUpdate()
        {
        }

        protected override void OnKeyframeEnd()
        {
        }
    }
}
