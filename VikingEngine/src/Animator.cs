/*
 * Advances frames by accumulated time: Update adds each frame's delta and steps once per 1/fps
 * seconds, so one long frame can step several times. NextFrame moves one frame forward, wrapping
 * when looping and otherwise stopping play on the last frame. It is also how a non-autostart
 * animation is stepped by hand. Every change goes through ShowFrame, which adds a SpriteRenderer
 * if the object has none.
 */
namespace VikingEngine
{
    /// <summary>
    /// Plays an Animation on the object's SpriteRenderer; it sets the sprite and source
    /// rectangle only when the frame changes.
    /// </summary>
    public class Animator : Component, IScriptable
    {
        private Animation animation;
        private int frame;
        private float frameTime;
        private bool playing;

        /// <summary>
        /// Setting another animation starts it from its start frame; setting the running one
        /// again changes nothing.
        /// </summary>
        public Animation Animation
        {
            get => animation;
            set
            {
                if (animation == value)
                {
                    return;
                }
                animation = value;
                frame = value == null ? 0 : value.startFrame;
                frameTime = 0;
                playing = value != null && value.autoStart;
                // A null animation leaves the renderer's current picture as it is.
                ShowFrame();
            }
        }

        public void NextFrame()
        {
            if (animation == null)
            {
                return;
            }
            if (frame < animation.rectangles.Length - 1)
            {
                frame++;
            }
            else if (animation.loop)
            {
                frame = 0;
            }
            else
            {
                playing = false;
            }
            ShowFrame();
        }

        public void Start()
        {
        }

        public void Update()
        {
            // With fps zero or below, 1/fps below would be infinite or negative, so such an
            // animation never advances on its own.
            if (!playing || animation.fps <= 0)
            {
                return;
            }
            frameTime += Engine.DeltaTime;
            // Example: at fps 10, a 0.25 second frame steps twice and keeps 0.05. When a
            // non-looping animation reaches its end, playing goes false and ends the loop.
            while (playing && frameTime >= 1 / animation.fps)
            {
                frameTime -= 1 / animation.fps;
                NextFrame();
            }
        }

        public void Removed()
        {
        }

        private void ShowFrame()
        {
            if (animation == null)
            {
                return;
            }
            SpriteRenderer spriteRenderer = AddRequiredComponent<SpriteRenderer>();
            spriteRenderer.Sprite = animation.sprite;
            spriteRenderer.SourceRectangle = animation.rectangles[frame];
        }
    }
}
