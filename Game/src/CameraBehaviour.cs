using Microsoft.Xna.Framework;
using VikingEngine;

namespace Game
{
    /// <summary>
    /// Follows Target, moving only when it leaves a window around the camera's centre, or eases
    /// to keep it centred when DisableWindow is set; eases the camera's height to TargetHeight
    /// once one is set. With neither set the camera stays where it was put.
    /// </summary>
    public class CameraBehaviour : Component, IScriptable
    {
        public Transform Target { get; set; }

        /// <summary>
        /// NaN until set; while it is, the camera keeps its own height.
        /// </summary>
        public float TargetHeight { get; set; } = float.NaN;

        public bool DisableWindow { get; set; }

        // Half the window's width and height in world units.
        private Vector2 window = new Vector2(2.5f, 1.5f);

        private float easeSpeed = 3f;

        private Camera camera;

        public void Start()
        {
            camera = AddRequiredComponent<Camera>();
        }

        public void Update()
        {
            float ease = Mathf.Min(1, easeSpeed * Engine.DeltaTime);
            if (Target != null)
            {
                Vector2 position = gameObject.Transform.Position;
                if (DisableWindow)
                {
                    position = Vector2.Lerp(position, Target.Position, ease);
                }
                else
                {
                    position = Vector2.Clamp(position, Target.Position - window, Target.Position + window);
                }
                gameObject.Transform.Position = position;
            }

            if (!float.IsNaN(TargetHeight))
            {
                camera.Height = Mathf.Lerp(camera.Height, TargetHeight, ease);
            }
        }

        public void Removed()
        {
        }
    }
}
