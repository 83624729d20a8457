/*
 * Builds a level's game objects from a series of images, one pixel per world unit. LoadLevel loads
 * layer textures numbered from 1 upward until one is missing. LoadLayer reads each pixel, matches
 * its colour against fixed markers and spawns the matching builder there. The static bounds track
 * the extent of spawned pixels and place a row of invisible death objects under the level after
 * each layer. Start at LoadLevel, which resets the bounds; calling LoadLayer alone keeps bounds
 * left from an earlier level.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using VikingEngine;

namespace Game.Level
{
    static class LevelLoader
    {
        /// <summary>
        /// Marker colours are compared by exact equality, alpha included. Color(r, g, b) sets alpha
        /// to 255, so a marker pixel must be fully opaque.
        /// </summary>
        private static Color BlockColor = new Color(0, 0, 0);
        private static Color SawbladeColor = new Color(128, 0, 128);
        private static Color SpikesColor = new Color(255, 0, 0);
        private static Color FallingBlockColor = new Color(128, 128, 128);
        private static Color CheckpointColor = new Color(0, 128, 0);
        private static Color BossSceneColor = new Color(0, 0, 255);
        private static Color PlayerSpawnColor = new Color(255, 255, 0);
        private static Color InvisibleDeathColor = new Color(255, 128, 0);
        private static Color InvisibleBlockColor = new Color(0, 255, 255);
        private static Color LeviBlockColor = new Color(0, 255, 128);
        private static Color KingLeviColor = new Color(0, 128, 255);
        /// <summary>
        /// These are pixel-coordinate bounds of every pixel that spawned something, across all
        /// layers of the current level. They start at the opposite extremes so the first match sets
        /// them.
        /// </summary>
        private static int minX = int.MaxValue;
        private static int maxX = int.MinValue;
        private static int maxY = int.MinValue;

        public static void LoadLevel(string textureName, Scene scene)
        {
            minX = int.MaxValue;
            maxX = int.MinValue;
            maxY = int.MinValue;
            int layer = 1;
            // Layers are found by name. For texture "lvl" the loader tries
            // Sprites/Levels/lvl/lvl_1, then lvl_2, and so on, and stops at the first number with
            // no content.
            while (true)
            {
                var layerTexture = LoadPicture("Sprites/Levels/" + textureName + "/" + textureName + "_" + layer);
                if (layerTexture == null)
                {
                    break;
                }
                LoadLayer(layerTexture, scene);
                // This runs after every layer using the bounds gathered so far. A two-layer level
                // therefore gets two rows of death objects, the second covering the combined
                // extent.
                SpawnInvisibleDeath(scene);
                layer++;
            }
        }

        public static void LoadLayer(Texture2D layer, Scene scene)
        {
            // GetData fills the array one row after another, which is the layout
            // CoordinatesToIndex assumes.
            var data = new Color[layer.Width * layer.Height];
            layer.GetData(data);
            for (int y = 0; y < layer.Height; y++)
            {
                for (int x = 0; x < layer.Width; x++)
                {
                    int i = CoordinatesToIndex(x, y, layer.Width);
                    Color color = data[i];
                    Vector2 position = PixelPointToWorldPosition(x, y);
                    // The 3x3 neighbourhood is fetched for every pixel, though only spikes read
                    // it.
                    Color[,] surroundingColors = GetSurroundingColors(data, layer.Width, layer.Height, x, y);
                    // Only pixels that spawned something widen the bounds, so transparent or
                    // unknown colours do not stretch the death row.
                    if (SpawnGameObjectsBasedOnColor(color, position, surroundingColors, scene))
                    {
                        minX = Mathf.Min(x, minX);
                        maxX = Mathf.Max(x, maxX);
                        maxY = Mathf.Max(y, maxY);
                    }
                }
            }
        }

        private static void SpawnInvisibleDeath(Scene scene)
        {
            // Example: spawned pixels spanning x 2 to 20 with the lowest at y 14 give death
            // objects at x -3 through 24 on row 19. The upper bound is exclusive, so x 25 gets
            // none.
            var distance = 5;
            for (int i = minX - distance; i < maxX + distance; i++)
            {
                scene.AddGameObject<InvisibleDeathBuilder>().Transform.Position = new Vector2(i, maxY + distance);
            }
        }

        private static int CoordinatesToIndex(int x, int y, int width)
        {
            // Row-major index: x 3, y 2 in a 10-wide image gives 3 + 20 = 23.
            return x + (y * width);
        }

        private static Color[,] GetSurroundingColors(Color[] colors, int width, int height, int centerX, int centerY)
        {
            // The result is indexed [x, y] with the centre at [1, 1]. [1, 2] is the next pixel
            // row, [0, 1] is left, [1, 0] is the previous row and [2, 1] is right.
            Color[,] result = new Color[3, 3];

            for (int y = 0; y < 3; y++)
            {
                for (int x = 0; x < 3; x++)
                {
                    int adjustedX = x - 1 + centerX;
                    int adjustedY = y - 1 + centerY;

                    if (adjustedX < 0 || adjustedY < 0 || adjustedX >= width || adjustedY >= height)
                    {
                        // Neighbours outside the image become transparent black, which matches no
                        // marker because all markers have full alpha.
                        result[x, y] = new Color(0, 0, 0, 0);
                    }
                    else
                    {
                        result[x, y] = colors[CoordinatesToIndex(adjustedX, adjustedY, width)];
                    }
                }
            }

            return result;
        }

        private static Texture2D LoadPicture(string textureName)
        {
            // Checking first lets a missing layer return null and end the loop in LoadLevel,
            // rather than attempting a content load.
            if (!Engine.DoesContentExist(textureName))
            {
                return null;
            }
            return Engine.ContentManager.Load<Texture2D>(textureName);
        }

        private static Vector2 PixelPointToWorldPosition(int x, int y)
        {
            // One pixel maps to one world unit with no offset or flip, so pixel row y becomes
            // world y.
            return new Vector2(x, y);
        }

        private static bool SpawnGameObjectsBasedOnColor(Color inputColor, Vector2 position, Color[,] surroundingColors, Scene scene)
        {
            // bottomPos sits half a unit further along y than the pixel's position. Markers placed
            // with Transform.Bottom, rather than Position, put their lower edge there.
            Vector2 bottomPos = position + new Vector2(0, 0.5f);

            if (inputColor == BlockColor)
            {
                var platform = scene.AddGameObject<PlatformBuilder>();
                platform.Transform.Position = position;
            }
            else if (inputColor == SawbladeColor)
            {
                var sawBlade = scene.AddGameObject<SawBladeBuilder>();
                sawBlade.Transform.Position = position;
            }
            else if (inputColor == SpikesColor)
            {
                var spikes = scene.AddGameObject<SpikeBuilder>();
                spikes.Transform.Position = position;
                // Spikes are rotated by which side has a solid neighbour, meaning a block, falling
                // block or levi block. [1, 2] gives 0, left gives 90, [1, 0] gives 180 and right
                // gives 270. The first match in that order wins; with none, the rotation stays as
                // the builder left it.
                if (surroundingColors[1, 2] == BlockColor || surroundingColors[1, 2] == FallingBlockColor || surroundingColors[1, 2] == LeviBlockColor)
                {
                    spikes.Transform.Rotation = 0;
                }
                else if (surroundingColors[0, 1] == BlockColor || surroundingColors[0, 1] == FallingBlockColor || surroundingColors[0, 1] == LeviBlockColor)
                {
                    spikes.Transform.Rotation = 90;
                }
                else if (surroundingColors[1, 0] == BlockColor || surroundingColors[1, 0] == FallingBlockColor || surroundingColors[1, 0] == LeviBlockColor)
                {
                    spikes.Transform.Rotation = 180;
                }
                else if (surroundingColors[2, 1] == BlockColor || surroundingColors[2, 1] == FallingBlockColor || surroundingColors[2, 1] == LeviBlockColor)
                {
                    spikes.Transform.Rotation = 270;
                }
            }
            else if (inputColor == FallingBlockColor)
            {
                var fallingPlatform = scene.AddGameObject<FallingPlatformBuilder>();
                fallingPlatform.Transform.Position = position;
            }
            else if (inputColor == CheckpointColor)
            {
                var checkpoint = scene.AddGameObject<CheckPointBuilder>();
                checkpoint.Transform.Bottom = bottomPos;
            }
            else if (inputColor == BossSceneColor)
            {
                // One marker pixel spawns the whole boss set piece laid out to the right of it:
                // the boss 1 unit over, three employees starting 1.2 past the boss, the gun at the
                // pixel itself, and the treasure with its fence 7.5 units over.
                GameObject boss = scene.AddGameObject<BossBuilder>();
                boss.Transform.Bottom = bottomPos + Vector2Extension.Right * 1f;

                float offsetX = 1.2f;
                for (int i = 0; i < 3; i++)
                {
                    GameObject employee = scene.AddGameObject<EmployeeBuilder>();
                    employee.Transform.Bottom = boss.Transform.Bottom + Vector2Extension.Right * offsetX;
                    // Example: if the draws are 0.6, 0.7 and 0.5, the employees stand 1.2, 1.8 and
                    // 2.5 past the boss. The last draw is never used.
                    offsetX += Rng.NextFloat(0.5f, 0.75f);
                }

                GameObject gun = scene.AddGameObject<BigWeaponBuilder>();
                gun.Transform.Bottom = bottomPos;

                GameObject treasure = scene.AddGameObject<TreasureBuilder>();
                treasure.Transform.Bottom = bottomPos + Vector2Extension.Right * 7.5f;

                GameObject fence = scene.AddGameObject<FenceBuilder>();
                fence.Transform.Bottom = treasure.Transform.Bottom;
            }
            else if (inputColor == PlayerSpawnColor)
            {
                var player = scene.AddGameObject<PlayerBuilder>();
                player.Transform.Bottom = bottomPos;
            }
            else if (inputColor == InvisibleDeathColor)
            {
                var invisible = scene.AddGameObject<InvisibleDeathBuilder>();
                invisible.Transform.Position = position;
            }
            else if (inputColor == InvisibleBlockColor)
            {
                var invisibleBlock = scene.AddGameObject<InvisibleBlockBuilder>();
                invisibleBlock.Transform.Position = position;
            }
            else if (inputColor == LeviBlockColor)
            {
                var invisibleBlock = scene.AddGameObject<LeviBlockBuilder>();
                invisibleBlock.Transform.Position = position;
            }
            else if (inputColor == KingLeviColor)
            {
                var invisibleBlock = scene.AddGameObject<KingLeviBuilder>();
                invisibleBlock.Transform.Position = position;
            }
            else if (inputColor.G == 255 && inputColor.B == 0 && inputColor.R < SignBuilder.SignSprites.Length)
            {
                GameObject sign = scene.AddGameObject<SignBuilder>();
                sign.Transform.Bottom = bottomPos;
                sign.GetComponent<SpriteRenderer>().Sprite = SignBuilder.SignSprites[inputColor.R];
            }
            else
            {
                // Unknown colours, including transparent pixels, return false so they do not widen
                // the bounds.
                return false;
            }
            return true;
        }
    }
}
