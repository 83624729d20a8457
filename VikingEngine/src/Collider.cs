using System;

namespace VikingEngine
{
    /// <summary>
    /// The shape an object is touched by. Two solid colliders block each other; otherwise a
    /// touch only raises the events.
    /// </summary>
    public class Collider : Component
    {
        public Shape Shape { get; set; }

        public bool isSolid = true;

        /// <summary>
        /// Raised on the moving object's collider.
        /// </summary>
        public event Action<Collision> OnCollision;

        /// <summary>
        /// Raised on the collider that was hit.
        /// </summary>
        public event Action<Collision> OnCollided;

        public Collider()
        {
            Shape = new ColliderRect(gameObject.Transform);
        }

        internal void RaiseCollision(Collision collision)
        {
            OnCollision?.Invoke(collision);
        }

        internal void RaiseCollided(Collision collision)
        {
            OnCollided?.Invoke(collision);
        }
    }
}
