using FontStashSharp;
using Microsoft.Xna.Framework;
using VikingEngine.UI.Elements;

namespace VikingEngine.UI
{
    /// <summary>
    /// Where UI elements go on the window, and the font they write with.
    /// </summary>
    public static class UILayout
    {
        /// <summary>
        /// The top-left corner of an element of that size whose own anchor point sits at the
        /// same anchor point of the reference area, moved by the offset in pixels (y down).
        /// TOP_LEFT counts y upward, so a negative y goes down into the window.
        /// </summary>
        public static Vector2 Place(UIBase.UIAnchor anchor, Vector2 offset, Vector2 size, Vector2 referenceTopLeft, Vector2 referenceSize)
        {
            Vector2 pivot = Vector2.Zero;
            switch (anchor)
            {
                case UIBase.UIAnchor.TopCenter:
                    pivot = new Vector2(0.5f, 0);
                    break;
                case UIBase.UIAnchor.Center:
                    pivot = new Vector2(0.5f, 0.5f);
                    break;
                case UIBase.UIAnchor.BottomLeft:
                    pivot = new Vector2(0, 1);
                    break;
                case UIBase.UIAnchor.BottomRight:
                    pivot = new Vector2(1, 1);
                    break;
                case UIBase.UIAnchor.TOP_LEFT:
                    offset = new Vector2(offset.X, -offset.Y);
                    break;
            }
            return referenceTopLeft + pivot * referenceSize + offset - pivot * size;
        }

        /// <summary>
        /// UIText.DefaultFont at a size in pixels.
        /// </summary>
        public static SpriteFontBase GetFont(float fontSize)
        {
            return Engine.ContentManager.Load<FontSystem>(UIText.DefaultFont).GetFont(fontSize);
        }
    }
}
