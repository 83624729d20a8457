using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;

namespace VikingEngine
{
    /// <summary>
    /// Moves its object by its velocity under gravity, against every enabled collider of the
    /// active scene, in steps no longer than its shape's step length.
    /// </summary>
    public class Physics : Component, IScriptable
    {
        public static Vector2 Gravity { get; set; }

        public Vector2 Velocity { get; private set; }

        /// <summary>
        /// Share of the velocity into a surface that comes back out of it.
        /// </summary>
        public float bounciness;

        public void AddVelocity(Vector2 velocity)
        {
            Velocity += velocity;
        }

        public void SetVelocity(Vector2 velocity)
        {
            Velocity = velocity;
        }

        public void Start()
        {
        }

        public void Removed()
        {
        }

        public void Update()
        {
            Velocity += Gravity * Engine.DeltaTime;
            Vector2 movement = Velocity * Engine.DeltaTime;
            Collider collider = gameObject.GetComponent<Collider>();
            if (collider == null || !collider.Enabled)
            {
                gameObject.Transform.Position += movement;
                return;
            }

            List<Collider> others = Engine.I.Game.GetActiveScene().CombineGameObjectLists()
                .Where(go => go != gameObject)
                .Select(go => go.GetComponent<Collider>())
                .Where(c => c != null)
                .ToList();

            int steps = (int)Mathf.Max(1, Mathf.Ceiling(movement.Length() / collider.Shape.StepLength()));
            for (int i = 0; i < steps; i++)
            {
                // Each axis moves on its own, so sliding along a row of blocks does not catch on
                // their seams.
                Move(new Vector2(movement.X / steps, 0), collider, others);
                Move(new Vector2(0, movement.Y / steps), collider, others);
            }
        }

        private void Move(Vector2 step, Collider collider, List<Collider> others)
        {
            gameObject.Transform.Position += step;
            foreach (Collider other in others)
            {
                // Checked at each step, since a touch may switch a collider off.
                if (!other.Enabled || !collider.Enabled || !collider.Shape.CollideVisit(other.Shape))
                {
                    continue;
                }

                Collision collision = new Collision
                {
                    movingGameObject = gameObject,
                    hitGameObject = other.gameObject,
                    normal = collider.Shape.NormalVisit(other.Shape),
                    velocity = Velocity,
                    totalSeconds = Engine.TotalSeconds
                };

                if (collider.isSolid && other.isSolid)
                {
                    PushOut(collision.normal, collider, other);
                    float speedIntoSurface = Vector2.Dot(Velocity, collision.normal);
                    if (speedIntoSurface < 0)
                    {
                        Velocity -= (1 + bounciness) * speedIntoSurface * collision.normal;
                    }
                }

                collider.RaiseCollision(collision);
                other.RaiseCollided(collision);
            }
        }

        /// <summary>
        /// Moves the object along the normal just far enough to stop overlapping.
        /// </summary>
        private void PushOut(Vector2 normal, Collider collider, Collider other)
        {
            Vector2 start = gameObject.Transform.Position;
            float low = 0;
            float high = collider.Shape.StepLength();
            gameObject.Transform.Position = start + normal * high;
            while (collider.Shape.CollideVisit(other.Shape) && high < 1000)
            {
                low = high;
                high *= 2;
                gameObject.Transform.Position = start + normal * high;
            }
            for (int i = 0; i < 16; i++)
            {
                float middle = (low + high) / 2;
                gameObject.Transform.Position = start + normal * middle;
                if (collider.Shape.CollideVisit(other.Shape))
                {
                    low = middle;
                }
                else
                {
                    high = middle;
                }
            }
            gameObject.Transform.Position = start + normal * high;
        }
    }
}
