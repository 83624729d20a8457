using Microsoft.Xna.Framework;

namespace VikingEngine
{
    /// <summary>
    /// Frames cut from one picture, played by an Animator.
    /// </summary>
    public class Animation
    {
        public string sprite;
        public Rectangle[] rectangles;
        public float fps;
        public bool loop;
        public int startFrame;

        /// <summary>
        /// When off, the animation stays on its start frame until stepped with NextFrame.
        /// </summary>
        public bool autoStart;

        /// <summary>
        /// Count frames of width by height, side by side from the left edge.
        /// </summary>
        public static Rectangle[] GenerateHorizontalRectangles(int width, int height, int count)
        {
            Rectangle[] rectangles = new Rectangle[count];
            for (int i = 0; i < count; i++)
            {
                rectangles[i] = new Rectangle(i * width, 0, width, height);
            }
            return rectangles;
        }
    }
}
