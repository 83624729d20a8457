/*
 * Abstract collision shape bound to a Transform, with checks and normals against circles,
 * rectangles and points, plus drawing and a world-space center.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace VikingEngine
{
    public abstract class Shape
    {
        /// <summary>
        /// Set once in the constructor and never reassigned.
        /// </summary>
        protected readonly Transform parent;

        /// <summary>
        /// Entry point taking any Shape; the typed overloads below cover circles, rectangles and
        /// points.
        /// </summary>
        public abstract bool CollideVisit(Shape other);
        public abstract bool Collide(ColliderCircle other);
        public abstract bool Collide(ColliderRect other);
        public abstract bool Collide(Vector2 point);

        public abstract Vector2 NormalVisit(Shape other);
        public abstract Vector2 Normal(ColliderCircle other);
        public abstract Vector2 Normal(ColliderRect other);
        public abstract float StepLength();
        public abstract void Draw(SpriteBatch spriteBatch);
        public abstract Vector2 GetWorldCenter();

        public Shape(Transform parent)
        {
            this.parent = parent;
        }
    }
}
