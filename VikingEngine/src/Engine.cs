using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using VikingEngine.UI.Elements;

namespace VikingEngine
{
    /// <summary>
    /// The window and the frame loop: input, the active scene, then the game; draws the scene
    /// through the active camera and the UI above it.
    /// </summary>
    public class Engine : Microsoft.Xna.Framework.Game
    {
        public static Engine I { get; private set; }
        public static GameWindow GameWindow => I.Window;
        public static ContentLoader ContentManager { get; private set; }
        public static Viewport Viewport => I.GraphicsDevice.Viewport;
        public static float TotalSeconds { get; private set; }
        public static float DeltaTime { get; private set; }

        /// <summary>
        /// A 1x1 white picture made in code, for outlines and plain boxes.
        /// </summary>
        public static Texture2D Pixel { get; private set; }

        /// <summary>
        /// F3 toggles the outlines of the enabled colliders.
        /// </summary>
        public static bool DrawColliders { get; set; }

        public VikingGame Game { get; private set; }

        private GraphicsDeviceManager graphics;
        private SpriteBatch spriteBatch;

        public Engine(VikingGame game)
        {
            I = this;
            Game = game;
            graphics = new GraphicsDeviceManager(this)
            {
                PreferredBackBufferWidth = 1280,
                PreferredBackBufferHeight = 720
            };
            ContentManager = new ContentLoader(Services, Path.Combine(System.AppContext.BaseDirectory, "Content"));
            IsMouseVisible = true;
        }

        public static void LetTheFunBegin(VikingGame game)
        {
            using (Engine engine = new Engine(game))
            {
                engine.Run();
            }
        }

        public static bool DoesContentExist(string name)
        {
            return ContentManager.Exists(name);
        }

        public static void ExitGame()
        {
            I.Exit();
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            Pixel = new Texture2D(GraphicsDevice, 1, 1);
            Pixel.SetData(new[] { Color.White });
            Game.Start();
        }

        protected override void Update(GameTime gameTime)
        {
            TotalSeconds = (float)gameTime.TotalGameTime.TotalSeconds;
            DeltaTime = (float)gameTime.ElapsedGameTime.TotalSeconds;

            Game.SwitchScene();
            Input.Update();
            if (Input.KeyDown(new[] { Keys.F3 }))
            {
                DrawColliders = !DrawColliders;
            }

            Game.GetActiveScene()?.Update(gameTime);
            Game.Update();
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            Camera camera = Camera.Active;
            Scene scene = Game.GetActiveScene();
            GraphicsDevice.Clear(camera == null ? Color.Black : camera.backgroundColor);
            if (scene == null)
            {
                return;
            }

            List<GameObject> gameObjects = scene.CombineGameObjectLists();
            if (camera != null)
            {
                spriteBatch.Begin(samplerState: SamplerState.PointClamp, transformMatrix: camera.GetViewMatrix());
                // OrderBy is stable, so renderers on one layer keep the order they were added in.
                foreach (SpriteRenderer spriteRenderer in gameObjects.Select(go => go.GetComponent<SpriteRenderer>()).Where(sr => sr != null && sr.Enabled).OrderBy(sr => sr.LayerDepth))
                {
                    spriteRenderer.Draw(spriteBatch);
                }
                if (DrawColliders)
                {
                    foreach (Collider collider in gameObjects.Select(go => go.GetComponent<Collider>()).Where(c => c != null && c.Enabled))
                    {
                        collider.Shape.Draw(spriteBatch);
                    }
                }
                spriteBatch.End();
            }

            spriteBatch.Begin(samplerState: SamplerState.LinearClamp);
            foreach (UIBase element in scene.UIElements.OrderBy(element => element.Layer))
            {
                element.Draw(spriteBatch);
            }
            spriteBatch.End();
            base.Draw(gameTime);
        }

        protected override void OnExiting(object sender, ExitingEventArgs args)
        {
            Game.Close();
            base.OnExiting(sender, args);
        }
    }
}
