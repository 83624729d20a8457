/*
 * Checks collision and movement in a bare scene of unit boxes. It covers a body falling onto a
 * block, pressing into walls with gravity off, passing through a non-solid or disabled collider,
 * bouncing, not passing through at high speed, and a circle resting on a box. Block and Body add
 * objects with colliders and hook their events into two lists, so hits can be counted from both
 * sides.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using VikingEngine;
using Xunit;

namespace Game.Tests
{
    public class PhysicsTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test starts with its own empty scene
        /// and lists.
        /// </summary>
        private Scene scene = new Scene();
        private List<Collision> hits = new List<Collision>();
        private List<Collision> hitsOnBlock = new List<Collision>();

        private GameObject Block(Vector2 position, bool solid = true)
        {
            GameObject block = new GameObject { Name = "block" };
            block.Transform.Position = position;
            Collider collider = block.AddComponent<Collider>();
            collider.isSolid = solid;
            // The block's OnCollided list holds the hits where the body is the mover, as the first
            // test checks.
            collider.OnCollided += hitsOnBlock.Add;
            scene.AddGameObject(block);
            return block;
        }

        private Physics Body(Vector2 position, Vector2 velocity, bool circle = false)
        {
            GameObject body = new GameObject { Name = "body" };
            body.Transform.Position = position;
            Collider collider = body.AddComponent<Collider>();
            if (circle)
            {
                // Replaces the collider's shape with a circle on the same transform.
                collider.Shape = new ColliderCircle(body.Transform);
            }
            collider.OnCollision += hits.Add;
            Physics physics = body.AddComponent<Physics>();
            physics.SetVelocity(velocity);
            scene.AddGameObject(body);
            return physics;
        }

        [Fact]
        public void ABodyDroppedOnABlockRestsOnItAndTouchesItEveryFrame()
        {
            Block(new Vector2(0, 5));
            Physics body = Body(new Vector2(0, 0), Vector2.Zero);
            TestEngine.Activate(scene);
            // The first 90 frames let the body land and settle before counting starts.
            TestEngine.Frames(90);
            hits.Clear();
            hitsOnBlock.Clear();
            TestEngine.Frames(10);
            // Centres are one unit apart, with the block at y 5 and the resting body at y 4.
            // Between 10 and 30 hits over 10 frames means at least one hit per frame, each seen by
            // both sides with normal Up.
            Assert.Equal(4, body.gameObject.Transform.Position.Y, 2);
            Assert.InRange(hits.Count, 10, 30);
            Assert.Equal(hits.Count, hitsOnBlock.Count);
            Assert.All(hits, hit => Assert.Equal(Vector2Extension.Up, hit.normal));
            Assert.Equal("block", hits[0].hitGameObject.Name);
            Assert.Equal("body", hitsOnBlock[0].movingGameObject.Name);
        }

        [Fact]
        public void PressingIntoAWallGivesTheWallsSideAsNormal()
        {
            // Gravity is static, so the finally block sets it back to Down × 25 even when an
            // assertion fails.
            TestEngine.Run(() => Physics.Gravity = Vector2.Zero);
            try
            {
                Block(new Vector2(3, 0));
                Block(new Vector2(-3, 0));
                Physics right = Body(new Vector2(1, 0), new Vector2(5, 0));
                TestEngine.Activate(scene);
                TestEngine.Frames(30);
                // The body starting at x 1 stops one unit short of the block at 3, at x 2. The hit
                // reports the wall's side, Left, and the incoming velocity (5, 0).
                Assert.Equal(2, right.gameObject.Transform.Position.X, 2);
                Assert.Equal(Vector2Extension.Left, hits[0].normal);
                Assert.Equal(new Vector2(5, 0), hits[0].velocity);
                hits.Clear();
                right.SetVelocity(new Vector2(-8, 0));
                TestEngine.Frames(30);
                // Sent left at −8, the body meets the block at −3, whose side gives Right.
                Assert.Equal(Vector2Extension.Right, hits[hits.Count - 1].normal);
            }
            finally
            {
                Physics.Gravity = Vector2Extension.Down * 25;
            }
        }

        [Fact]
        public void ANonSolidOverlapRaisesTheEventsWithoutBlocking()
        {
            Block(new Vector2(0, 2), solid: false);
            Physics body = Body(new Vector2(0, 0), Vector2.Zero);
            TestEngine.Activate(scene);
            TestEngine.Frames(40);
            // Being non-solid, the block at y 2 is fallen through and the body ends past y 4, yet
            // both events fire.
            Assert.True(body.gameObject.Transform.Position.Y > 4);
            Assert.NotEmpty(hits);
            Assert.NotEmpty(hitsOnBlock);
        }

        [Fact]
        public void BouncinessSendsABodyBackUp()
        {
            Block(new Vector2(0, 5));
            Physics body = Body(new Vector2(0, 0), Vector2.Zero);
            body.bounciness = 0.8f;
            TestEngine.Activate(scene);
            Assert.True(TestEngine.FramesUntil(() => hits.Count > 0, 120));
            TestEngine.Frames(1);
            // With bounciness 0.8, one frame after the first hit the vertical velocity is below
            // −3. Since y grows down, the body is moving back up.
            Assert.True(body.Velocity.Y < -3);
        }

        [Fact]
        public void AFastBodyDoesNotPassThroughAOneUnitBlock()
        {
            Block(new Vector2(0, 5));
            // Even with a downward speed of 600, after 5 frames the body rests at y 4 on the block
            // at y 5.
            Physics body = Body(new Vector2(0, 0), new Vector2(0, 600));
            TestEngine.Activate(scene);
            TestEngine.Frames(5);
            Assert.Equal(4, body.gameObject.Transform.Position.Y, 2);
        }

        [Fact]
        public void ACircleRestsOnABoxAndADisabledColliderIsPassedThrough()
        {
            Block(new Vector2(0, 5));
            // The disabled block at (4, 5) is passed through, so the body above it falls beyond y
            // 6. Meanwhile the circle at x 0.3 rests at y 4 on the enabled block with normal Up.
            Block(new Vector2(4, 5)).GetComponent<Collider>().Enabled = false;
            Physics circle = Body(new Vector2(0.3f, 0), Vector2.Zero, circle: true);
            Physics falling = Body(new Vector2(4, 0), Vector2.Zero);
            TestEngine.Activate(scene);
            TestEngine.Frames(90);
            Assert.Equal(4, circle.gameObject.Transform.Position.Y, 2);
            Assert.Equal(Vector2Extension.Up, hits.FindLast(hit => hit.movingGameObject == circle.gameObject).normal);
            Assert.True(falling.gameObject.Transform.Position.Y > 6);
        }
    }
}
