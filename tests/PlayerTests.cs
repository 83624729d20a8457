/*
 * Builds small levels from game pieces around the player and drives them with held keys. It covers
 * running; ground, air and wall jumps; losing and regaining the air jump; dying on spikes and
 * respawning at a checkpoint; a falling block that resets on respawn; and the background colour
 * change after touching King Levi. Each test adds its pieces before activating the scene, then
 * steps frames until a condition holds or a frame limit runs out.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using VikingEngine;
using Xunit;

namespace Game.Tests
{
    public class PlayerTests
    {
        private Scene scene = new Scene();

        private T Add<T>(float x, float y) where T : GameObject, new()
        {
            T gameObject = scene.AddGameObject<T>();
            gameObject.Transform.Position = new Vector2(x, y);
            return gameObject;
        }

        /// <summary>
        /// A floor along y = 1 and the player standing on it at x = 0.
        /// </summary>
        private GameObject Player(int floorFrom = -10, int floorTo = 30)
        {
            for (int x = floorFrom; x <= floorTo; x++)
            {
                Add<PlatformBuilder>(x, 1);
            }
            Add<CustomCameraBuilder>(0, 0);
            GameObject player = Add<PlayerBuilder>(0, 0);
            // The bottom is set to 0.5, the height the tests below measure jumps and respawns
            // against.
            player.Transform.Bottom = new Vector2(0, 0.5f);
            return player;
        }

        [Fact]
        public void ThePlayerRunsAndJumpsOffTheGroundInTheAirAndOffAWall()
        {
            GameObject player = Player();
            // A column of blocks at x 9, from y −8 to 0, gives a wall to jump from.
            for (int y = -8; y <= 0; y++)
            {
                Add<PlatformBuilder>(9, y);
            }
            TestEngine.Activate(scene);
            Physics physics = player.GetComponent<Physics>();
            PlayerJump jump = player.GetComponent<PlayerJump>();

            TestEngine.Hold(20, Keys.Right);
            Assert.True(player.Transform.Position.X > 1);

            TestEngine.HeldKeys = new[] { Keys.Right, Keys.Space };
            TestEngine.Frames(1);
            // Waits for the top of the jump, where vertical velocity stops being negative, then
            // checks that the player rose more than 3 units.
            Assert.True(TestEngine.FramesUntil(() => physics.Velocity.Y >= 0, 60));
            Assert.True(player.Transform.Bottom.Y < 0.5f - 3);

            // One frame with Space released makes the next Space a fresh press. In the air, that
            // press must give an upward velocity faster than 8.
            TestEngine.Hold(1, Keys.Right);
            TestEngine.Hold(1, Keys.Right, Keys.Space);
            Assert.True(physics.Velocity.Y < -8);

            TestEngine.HeldKeys = new[] { Keys.Right };
            // Holding Right into the wall until CanWallJump is set, the jump then sends the player
            // left and up, both faster than 5.
            Assert.True(TestEngine.FramesUntil(() => jump.CanWallJump, 120));
            TestEngine.Hold(1, Keys.Right, Keys.Space);
            Assert.True(physics.Velocity.X < -5);
            Assert.True(physics.Velocity.Y < -5);
        }

        [Fact]
        public void LandingGivesBackTheAirJumpForAWalkOffALedge()
        {
            GameObject player = Player(floorTo: 3);
            TestEngine.Activate(scene);
            Physics physics = player.GetComponent<Physics>();
            PlayerJump jump = player.GetComponent<PlayerJump>();

            // A ground jump and, 5 frames later, an air jump use up both jumps before landing.
            TestEngine.Hold(1, Keys.Space);
            TestEngine.Frames(5);
            TestEngine.Hold(1, Keys.Space);
            Assert.True(TestEngine.FramesUntil(() => jump.IsGrounded, 240));

            TestEngine.HeldKeys = new[] { Keys.Right };
            // The floor ends at x 3, so walking right leaves it. A jump while falling then works
            // only if landing gave the air jump back.
            Assert.True(TestEngine.FramesUntil(() => !jump.IsGrounded, 240));
            TestEngine.Hold(1, Keys.Right, Keys.Space);
            Assert.True(physics.Velocity.Y < -5);
        }

        [Fact]
        public void OuchKillsAndThePlayerRespawnsAtTheLastCheckpoint()
        {
            GameObject player = Player();
            // The checkpoint sits at x 3, between the player and the spike at x 6, so walking
            // right reaches it first.
            GameObject checkpoint = Add<CheckPointBuilder>(0, 0);
            checkpoint.Transform.Bottom = new Vector2(3, 0.5f);
            Add<SpikeBuilder>(6, 0);
            TestEngine.Activate(scene);
            SpriteRenderer sprite = player.GetComponent<SpriteRenderer>();

            TestEngine.HeldKeys = new[] { Keys.Right };
            // A disabled sprite marks the death. By then the checkpoint shows its up animation,
            // its collider is off, and six limbs are in the scene.
            Assert.True(TestEngine.FramesUntil(() => !sprite.Enabled, 120));
            TestEngine.HeldKeys = new Keys[0];
            Assert.Same(CheckPointBuilder.CheckpointUpAnimation, checkpoint.GetComponent<Animator>().Animation);
            Assert.False(checkpoint.GetComponent<Collider>().Enabled);
            Assert.Equal(6, scene.CombineGameObjectLists().Count(go => go is PlayerLimbBuilder));

            Assert.True(TestEngine.FramesUntil(() => sprite.Enabled, 90));
            TestEngine.Frames(2);
            // After respawning, the player stands at the checkpoint's x 3 with bottom 0.5, and the
            // limbs are gone.
            Assert.Equal(3, player.Transform.Position.X, 2);
            Assert.Equal(0.5f, player.Transform.Bottom.Y, 2);
            Assert.DoesNotContain(scene.CombineGameObjectLists(), go => go is PlayerLimbBuilder);
        }

        [Fact]
        public void AFallingBlockShakesFallsAndComesBackWhenThePlayerRespawns()
        {
            // The floor only spans x 5 to 6, so the player starts on the falling block at (0, 1),
            // with a row of death pieces at y 8 below it.
            GameObject player = Player(floorFrom: 5, floorTo: 6);
            GameObject block = Add<FallingPlatformBuilder>(0, 1);
            for (int x = -3; x <= 3; x++)
            {
                Add<InvisibleDeathBuilder>(x, 8);
            }
            TestEngine.Activate(scene);

            // The block first rotates, then falls below y 2; the player dies, and after the
            // respawn the block is back at (0, 1) with its collider enabled.
            Assert.True(TestEngine.FramesUntil(() => block.Transform.Rotation != 0, 90));
            Assert.True(TestEngine.FramesUntil(() => block.Transform.Position.Y > 2, 90));
            Assert.True(TestEngine.FramesUntil(() => !player.GetComponent<SpriteRenderer>().Enabled, 90));
            Assert.True(TestEngine.FramesUntil(() => player.GetComponent<SpriteRenderer>().Enabled, 90));
            Assert.Equal(new Vector2(0, 1), block.Transform.Position);
            Assert.True(block.GetComponent<Collider>().Enabled);
        }

        [Fact]
        public void TouchingKingLeviSetsTheBackgroundCyclingThroughHues()
        {
            Player();
            Add<KingLeviBuilder>(2, 0);
            TestEngine.Activate(scene);
            Camera camera = scene.FindObjectByName("camera").GetComponent<Camera>();
            TestEngine.HeldKeys = new[] { Keys.Right };
            Color before = camera.backgroundColor;
            // After walking into King Levi at x 2, the colour must change within 60 frames, and 45
            // frames later its green must be above 150.
            Assert.True(TestEngine.FramesUntil(() => camera.backgroundColor != before, 60));
            TestEngine.Hold(45, Keys.Right);
            Assert.True(camera.backgroundColor.G > 150);
        }
    }
}
