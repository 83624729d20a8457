namespace VikingEngine
{
    /// <summary>
    /// The game run by the engine; it holds the active scene.
    /// </summary>
    public abstract class VikingGame
    {
        private Scene activeScene;
        private Scene requestedScene;

        public abstract void Start();
        public abstract void Update();
        public abstract void Close();

        /// <summary>
        /// Takes effect before the next frame, so the running update finishes on the old scene.
        /// </summary>
        public void SetActiveScene(Scene scene)
        {
            requestedScene = scene;
        }

        public Scene GetActiveScene()
        {
            return activeScene;
        }

        /// <summary>
        /// Called by the engine at the start of a frame; the scene's Start runs each time it
        /// becomes active.
        /// </summary>
        internal void SwitchScene()
        {
            if (requestedScene == null)
            {
                return;
            }
            activeScene = requestedScene;
            requestedScene = null;
            activeScene.Start();
        }
    }
}
