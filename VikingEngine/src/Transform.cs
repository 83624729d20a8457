using Microsoft.Xna.Framework;

namespace VikingEngine
{
    /// <summary>
    /// Place of an object in world units, y growing down; Position is the centre.
    /// </summary>
    public class Transform
    {
        public GameObject gameObject { get; }

        public Vector2 Position { get; set; }

        /// <summary>
        /// In degrees, clockwise on screen.
        /// </summary>
        public float Rotation { get; set; }

        public Vector2 Size { get; set; } = Vector2.One;

        /// <summary>
        /// The bottom-centre point.
        /// </summary>
        public Vector2 Bottom
        {
            get => Position + new Vector2(0, Size.Y / 2);
            set => Position = value - new Vector2(0, Size.Y / 2);
        }

        public Transform(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }
    }
}
