using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace VikingEngine
{
    /// <summary>
    /// Shows the world around its object, Height world units from top to bottom. A camera that
    /// starts while none is active becomes the active one.
    /// </summary>
    public class Camera : Component, IScriptable
    {
        public static Camera Active { get; private set; }

        public Color backgroundColor = Color.CornflowerBlue;

        public float Height { get; set; } = 10;

        public void SetActive()
        {
            Active = this;
        }

        public static void ClearCamera()
        {
            Active = null;
        }

        public Matrix GetViewMatrix()
        {
            Viewport viewport = Engine.Viewport;
            return Matrix.CreateTranslation(-gameObject.Transform.Position.X, -gameObject.Transform.Position.Y, 0)
                * Matrix.CreateScale(viewport.Height / Height)
                * Matrix.CreateTranslation(viewport.Width / 2f, viewport.Height / 2f, 0);
        }

        public void Start()
        {
            if (Active == null)
            {
                Active = this;
            }
        }

        public void Update()
        {
        }

        public void Removed()
        {
        }
    }
}
