/*
 * Builds small level pictures in memory, pixel by pixel, and checks what LevelLoader makes of
 * them. It covers which piece each colour becomes, where the piece goes, how spikes turn, and the
 * rows of invisible death pieces laid under each layer. A last test loads every shipped level and
 * checks that its named key objects exist.
 */
using System.IO;
using System.Linq;
using Game.Level;
using Game.Scenes;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using VikingEngine;
using Xunit;

namespace Game.Tests
{
    public class LevelTests
    {
        private static readonly Color Block = new Color(0, 0, 0);
        private static readonly Color Spikes = new Color(255, 0, 0);

        /// <summary>
        /// Pixels not listed keep default(Color), transparent black, which differs from Block only
        /// in Block's alpha of 255. Each listed pixel is stored at index x + y × width.
        /// </summary>
        private static Texture2D Picture(int width, int height, params (int x, int y, Color color)[] pixels)
        {
            Color[] data = new Color[width * height];
            foreach (var pixel in pixels)
            {
                data[pixel.x + pixel.y * width] = pixel.color;
            }
            Texture2D picture = new Texture2D(Engine.I.GraphicsDevice, width, height);
            picture.SetData(data);
            return picture;
        }

        [Fact]
        public void ColoursBecomeTheirPiecesInPlaceAndSpikesTurnAwayFromTheirBlock()
        {
            Scene scene = new Scene();
            TestEngine.Run(() => LevelLoader.LoadLayer(Picture(7, 5,
                (0, 0, new Color(128, 0, 128)), (2, 0, new Color(0, 128, 0)), (4, 0, new Color(1, 255, 0)),
                (1, 1, Spikes), (1, 2, Block),
                (2, 1, Block), (3, 1, Spikes),
                (5, 1, Block), (5, 2, Spikes),
                (5, 4, Spikes), (6, 4, Block)), scene));
            var pieces = scene.CombineGameObjectLists();

            // Each piece sits at its pixel's coordinates: the saw blade from (0, 0) sits at the
            // origin, the checkpoint from (2, 0) has its bottom at (2, 0.5), and the sign from (4,
            // 0) uses the second sign sprite.
            Assert.IsType<SawBladeBuilder>(pieces.Single(go => go.Transform.Position == Vector2.Zero));
            Assert.Equal(new Vector2(2, 0.5f), pieces.OfType<CheckPointBuilder>().Single().Transform.Bottom);
            Assert.Equal(SignBuilder.SignSprites[1], pieces.OfType<SignBuilder>().Single().GetComponent<SpriteRenderer>().Sprite);
            Assert.Equal(4, pieces.OfType<PlatformBuilder>().Count());
            // A spike's rotation follows where its neighbouring block is: below at (1, 2) gives 0,
            // left at (2, 1) gives 90, above at (5, 1) gives 180, and right at (6, 4) gives 270.
            float Turn(int x, int y) => pieces.OfType<SpikeBuilder>().Single(go => go.Transform.Position == new Vector2(x, y)).Transform.Rotation;
            Assert.Equal(0, Turn(1, 1));
            Assert.Equal(90, Turn(3, 1));
            Assert.Equal(180, Turn(5, 2));
            Assert.Equal(270, Turn(5, 4));
        }

        [Fact]
        public void EachLayerLaysADeathRowBelowAndBesideThePieces()
        {
            // The two pictures are written as test_level_1.png and test_level_2.png under the
            // output's Content folder, and LoadLevel is given only the folder name test_level.
            string folder = Path.Combine(System.AppContext.BaseDirectory, "Content", "Sprites", "Levels", "test_level");
            Directory.CreateDirectory(folder);
            Scene scene = new Scene();
            TestEngine.Run(() =>
            {
                using (FileStream file = File.Create(Path.Combine(folder, "test_level_1.png")))
                    Picture(3, 1, (0, 0, Block), (2, 0, Block)).SaveAsPng(file, 3, 1);
                using (FileStream file = File.Create(Path.Combine(folder, "test_level_2.png")))
                    Picture(5, 4, (4, 3, Block)).SaveAsPng(file, 5, 4);
                LevelLoader.LoadLevel("test_level", scene);
            });
            var deaths = scene.CombineGameObjectLists().OfType<InvisibleDeathBuilder>().ToList();

            // For the 3×1 layer the row runs from x −5 to 6 at y 5, and for the 5×4 layer from x
            // −5 to 8 at y 8. Each row therefore spans −5 to width + 3 at y = height + 4, for 12 +
            // 14 = 26 pieces.
            Assert.Equal(Enumerable.Range(-5, 12), deaths.Where(go => go.Transform.Position.Y == 5).Select(go => (int)go.Transform.Position.X));
            Assert.Equal(Enumerable.Range(-5, 14), deaths.Where(go => go.Transform.Position.Y == 8).Select(go => (int)go.Transform.Position.X));
            Assert.Equal(26, deaths.Count);
        }

        [Fact]
        public void EveryShippedLevelLoadsWithItsPlayerBossGunAndFence()
        {
            foreach (LevelInfo level in SceneManager.LevelsInfo)
            {
                LevelScene scene = TestEngine.Run(() => new LevelScene(level));
                // There must be exactly one player, while the other key objects only need to be
                // found, pending ones included.
                Assert.Single(scene.CombineGameObjectLists(), go => go.Name == "player");
                foreach (string name in new[] { "boss", "gun", "fence", "treasure" })
                {
                    Assert.NotNull(scene.FindObjectByName(name, true));
                }
            }
        }
    }
}
