/*
 * Covers the screen with a black image whose alpha eases toward a target. Start builds the image
 * and adds it to the scene that is active at that moment, and Update depends on that image
 * existing. Each frame Update stretches the image to the viewport and moves the alpha one step
 * toward the target. Show and Hide only set that target, or jump straight to it when useLerp is
 * false.
 */
using Microsoft.Xna.Framework;

using VikingEngine;
using VikingEngine.UI;
using VikingEngine.UI.Elements;

namespace Game
{
    public class FadeBehaviour : Component, IScriptable
    {
        private UIImage image;

        /// <summary>
        /// Alpha change per second, so a full fade from 0 to 1 takes 2 seconds.
        /// </summary>
        private float fadeSpeed = 0.5F;

        private float targetAlpha = 0;
        private float currentAlpha = 0;

        public void Start()        {
            // Create the fader image
            image = new UIImage();
            image.ImageName = "Sprites/whitePixel";
            image.Color = Color.Black;

            // Add the image to viking engine
            Scene currentScene = GameWorld.I.GetActiveScene();
            currentScene.AddUIElement(image);
        }

        public void Update() {
            image.Size = new Vector2(Engine.Viewport.Width, Engine.Viewport.Height);

            // The step scales with frame time: with a DeltaTime of 0.02 the alpha moves by 0.01
            // this frame.
            currentAlpha = Mathf.MoveTowards(currentAlpha, targetAlpha, fadeSpeed*Engine.DeltaTime);
            // Rebuilt every frame as black with the current alpha, which replaces the opaque
            // Color.Black set in Start.
            image.Color = new Microsoft.Xna.Framework.Color(0f, 0f, 0f, currentAlpha);
        }

        public void Show(bool useLerp = true)
        {
            targetAlpha = 1.0f;
            if(!useLerp) {
                // Skipping the fade sets the alpha at once; the image picks it up on the next
                // Update.
                currentAlpha = targetAlpha;
            }
        }
        public void Hide(bool useLerp = true)
        {
            targetAlpha = 0.0f;
            if(!useLerp) {
                currentAlpha = targetAlpha;
            }
        }
        public void Removed() { }
    }
}
