using Game.Level;
using Microsoft.Xna.Framework;
using System.Collections.Generic;
using System.Linq;
using VikingEngine;

namespace Game.Scenes {
    /// <summary>
    /// Scene for one level: loads it from its texture, adds the director and timer, and fits the
    /// camera to the level.
    /// </summary>
    public class LevelScene : Scene {

        public LevelScene(LevelInfo levelInfo) : base() {
            // Load the level
            LevelLoader.LoadLevel(levelInfo.TextureName, this);

            // Set camera target
            GameObject camera = AddGameObject<CustomCameraBuilder>();
            // A "boss" object must exist in every level texture for the camera start position.
            camera.Transform.Position = FindObjectByName("boss", true).Transform.Position;
            // Starts fully black so the level can fade in.
            camera.GetComponent<FadeBehaviour>().Show(false);

            AddGameObject<DirectorBuilder>().GetComponent<DirectorBehaviour>().LevelInfo = levelInfo;

            AddGameObject<SpeedrunTimerBuilder>();

            // Setup Camera view based on the window size and the boundaries of the level.
            Camera.ClearCamera();
            // Camera.ClearCamera runs first, before the new camera is set up.
            SetupCamera(camera);
        }
        private void SetupCamera(GameObject camera) {
            // Every level needs a "fence" object; anything right of it is left out of the framing.
            GameObject fence = FindObjectByName("fence", true);
            // Only use the left side of the level and don't take secretes into the consideration.
            List<GameObject> boundaryObjects = CombineGameObjectLists().Where(go => !go.HasTag("secret") && go.Transform.Position.X <= fence.Transform.Position.X).ToList();

            // Min and Max throw on an empty list, so at least one non-secret object must lie at or
            // left of the fence.
            float minX = boundaryObjects.Min(go => go.Transform.Position.X);
            float maxX = boundaryObjects.Max(go => go.Transform.Position.X);
            float minY = boundaryObjects.Min(go => go.Transform.Position.Y);
            float maxY = boundaryObjects.Max(go => go.Transform.Position.Y);

            float windowAspectRatio = Engine.Viewport.Width / (float)Engine.Viewport.Height;

            // Holds the minimum height, so it can fit horizontally
            Vector2 heightWidthBased = new Vector2(maxX - minX, (maxX - minX) / windowAspectRatio);

            // Holds the minimum height, so it can fit vertically
            Vector2 widthHeightBased = new Vector2((maxY - minY) * windowAspectRatio, maxY - minY);

            // Target is cleared so the camera stays fixed on the computed center instead of
            // following something.
            camera.GetComponent<CameraBehaviour>().Target = null;
            camera.Transform.Position = new Vector2((minX + maxX) / 2, (minY + maxY) / 2);
            // The larger height fits both axes; a 32x10 area at 16:9 uses height 18, a 16x12 area
            // uses 12.
            camera.GetComponent<Camera>().Height = Mathf.Max(heightWidthBased.Y, widthHeightBased.Y);
        }
    }
}
