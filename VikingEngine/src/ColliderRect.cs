/*
 * Axis-aligned box shape for collision, centred on the transform position, with HalfSize half its
 * size. It joins the same double dispatch as ColliderCircle. Box against circle is handed to the
 * circle's test, and box against box checks overlap on both axes. Normals point the way the other
 * shape leaves this box; AxisNormal picks the axis of least overlap. Draw outlines the box in thin
 * lime strips.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace VikingEngine
{
    /// <summary>
    /// An axis-aligned box the size of its transform.
    /// </summary>
    public class ColliderRect : Shape
    {
        public ColliderRect(Transform parent) : base(parent)
        {
        }

        public Vector2 HalfSize => parent.Size / 2;

        public override bool CollideVisit(Shape other)
        {
            return other.Collide(this);
        }

        public override bool Collide(ColliderCircle other)
        {
            // This delegates, so both orders of a circle and a box use one test.
            return other.Collide(this);
        }

        public override bool Collide(ColliderRect other)
        {
            Vector2 distance = other.GetWorldCenter() - GetWorldCenter();
            Vector2 reach = HalfSize + other.HalfSize;
            // The comparisons are strict, so boxes sharing an edge do not collide. Example: two 1
            // by 1 boxes with centres 1 apart on X give a reach of 1 and a distance of 1, which is
            // no hit.
            return Mathf.Abs(distance.X) < reach.X && Mathf.Abs(distance.Y) < reach.Y;
        }

        public override bool Collide(Vector2 point)
        {
            Vector2 distance = point - GetWorldCenter();
            return Mathf.Abs(distance.X) < HalfSize.X && Mathf.Abs(distance.Y) < HalfSize.Y;
        }

        public override Vector2 NormalVisit(Shape other)
        {
            return other.Normal(this);
        }

        /// <summary>
        /// The way out for the circle, from the nearest point of this box.
        /// </summary>
        public override Vector2 Normal(ColliderCircle other)
        {
            Vector2 center = other.GetWorldCenter();
            // Clamping the circle's centre into the box gives the box's point nearest to it.
            Vector2 closest = Vector2.Clamp(center, GetWorldCenter() - HalfSize, GetWorldCenter() + HalfSize);
            if (closest == center)
            {
                // The centre is inside the box: leave along the shallower axis, as a box would.
                return AxisNormal(center - GetWorldCenter(), HalfSize + Vector2.One * other.Radius);
            }
            // This runs from that nearest point to the centre, so near a corner it is diagonal.
            return (center - closest).Normalized();
        }

        /// <summary>
        /// The way out for the other box, along the axis it overlaps this one least.
        /// </summary>
        public override Vector2 Normal(ColliderRect other)
        {
            // Example: this box is 2 by 2 at the origin and the other is 1 by 1 at (1.2, 0.3). The
            // reach is 1.5 on each axis and the overlaps are 0.3 on X and 1.2 on Y. X is smaller
            // and its distance is positive, so the result is Right.
            return AxisNormal(other.GetWorldCenter() - GetWorldCenter(), HalfSize + other.HalfSize);
        }

        public override float StepLength()
        {
            // This is half the box's smaller side.
            return Mathf.Min(parent.Size.X, parent.Size.Y) / 2;
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Four strips, 0.05 world units thick, run along the inside of each edge from the
            // top-left corner.
            Vector2 topLeft = GetWorldCenter() - HalfSize;
            float thickness = 0.05f;
            spriteBatch.Draw(Engine.Pixel, topLeft, null, Color.Lime, 0, Vector2.Zero, new Vector2(parent.Size.X, thickness), SpriteEffects.None, 0);
            spriteBatch.Draw(Engine.Pixel, topLeft + new Vector2(0, parent.Size.Y - thickness), null, Color.Lime, 0, Vector2.Zero, new Vector2(parent.Size.X, thickness), SpriteEffects.None, 0);
            spriteBatch.Draw(Engine.Pixel, topLeft, null, Color.Lime, 0, Vector2.Zero, new Vector2(thickness, parent.Size.Y), SpriteEffects.None, 0);
            spriteBatch.Draw(Engine.Pixel, topLeft + new Vector2(parent.Size.X - thickness, 0), null, Color.Lime, 0, Vector2.Zero, new Vector2(thickness, parent.Size.Y), SpriteEffects.None, 0);
        }

        public override Vector2 GetWorldCenter()
        {
            return parent.Position;
        }

        private static Vector2 AxisNormal(Vector2 distance, Vector2 reach)
        {
            float overlapX = reach.X - Mathf.Abs(distance.X);
            float overlapY = reach.Y - Mathf.Abs(distance.Y);
            // Ties go to the vertical axis. The sign of the distance picks the side the other
            // centre lies on. A zero distance gives Right on X and Up on Y.
            if (overlapX < overlapY)
            {
                return distance.X < 0 ? Vector2Extension.Left : Vector2Extension.Right;
            }
            return distance.Y > 0 ? Vector2Extension.Down : Vector2Extension.Up;
        }
    }
}
