using Microsoft.Xna.Framework;

namespace VikingEngine
{
    /// <summary>
    /// One contact between a moving object and an object it touched.
    /// </summary>
    public class Collision
    {
        public GameObject movingGameObject;
        public GameObject hitGameObject;

        /// <summary>
        /// Unit length, pointing away from the surface hit: the ground gives Up.
        /// </summary>
        public Vector2 normal;

        /// <summary>
        /// The mover's velocity before the hit.
        /// </summary>
        public Vector2 velocity;

        public float totalSeconds;
    }
}
