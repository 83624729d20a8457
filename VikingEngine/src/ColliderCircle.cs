/*
 * Circle shape for collision, using double dispatch. CollideVisit and NormalVisit call back into
 * the other shape with this circle's concrete type, which selects the matching Collide or Normal
 * overload. Circle against circle compares the centre distance with the sum of the radii. Circle
 * against box measures to the box's nearest point. The centre is the transform position.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace VikingEngine
{
    /// <summary>
    /// A circle filling the smaller side of its transform.
    /// </summary>
    public class ColliderCircle : Shape
    {
        public ColliderCircle(Transform parent) : base(parent)
        {
        }

        /// <summary>
        /// Example: a 1.2 by 2.4 transform gives a radius of 0.6.
        /// </summary>
        public float Radius => Mathf.Min(parent.Size.X, parent.Size.Y) / 2;

        public override bool CollideVisit(Shape other)
        {
            return other.Collide(this);
        }

        public override bool Collide(ColliderCircle other)
        {
            // The comparison is strict, so circles that exactly touch do not collide.
            return Vector2.Distance(GetWorldCenter(), other.GetWorldCenter()) < Radius + other.Radius;
        }

        public override bool Collide(ColliderRect other)
        {
            Vector2 closest = Vector2.Clamp(GetWorldCenter(), other.GetWorldCenter() - other.HalfSize, other.GetWorldCenter() + other.HalfSize);
            return Vector2.Distance(GetWorldCenter(), closest) < Radius;
        }

        public override bool Collide(Vector2 point)
        {
            return Vector2.Distance(GetWorldCenter(), point) < Radius;
        }

        public override Vector2 NormalVisit(Shape other)
        {
            return other.Normal(this);
        }

        public override Vector2 Normal(ColliderCircle other)
        {
            // This vector points from this circle toward the other, the way the other leaves.
            Vector2 distance = other.GetWorldCenter() - GetWorldCenter();
            // Coincident centres give no direction, so Up is used rather than normalising a zero
            // vector.
            return distance == Vector2.Zero ? Vector2Extension.Up : distance.Normalized();
        }

        /// <summary>
        /// The way out for the box is the opposite of the circle's way out of it.
        /// </summary>
        public override Vector2 Normal(ColliderRect other)
        {
            return -other.Normal(this);
        }

        public override float StepLength()
        {
            return Radius;
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Draws 32 evenly spaced dots around the rim, each a pixel scaled to 0.05.
            for (int i = 0; i < 32; i++)
            {
                float angle = i * MathHelper.TwoPi / 32;
                Vector2 point = GetWorldCenter() + new Vector2(Mathf.Cos(angle), Mathf.Sin(angle)) * Radius;
                spriteBatch.Draw(Engine.Pixel, point, null, Color.Lime, 0, Vector2.One / 2, 0.05f, SpriteEffects.None, 0);
            }
        }

        public override Vector2 GetWorldCenter()
        {
            return parent.Position;
        }
    }
}
