using FontStashSharp;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace VikingEngine.UI.Elements
{
    /// <summary>
    /// Text, with line breaks, as large as it is written.
    /// </summary>
    public class UIText : UIBase
    {
        /// <summary>
        /// Content name of the .ttf every text is written with.
        /// </summary>
        public static string DefaultFont { get; set; }

        public string Text { get; set; } = "";
        public int FontSize { get; set; } = 20;

        public UIText()
        {
            Color = Color.Black;
        }

        public override Vector2 Size
        {
            get => string.IsNullOrEmpty(Text) ? Vector2.Zero : UILayout.GetFont(FontSize).MeasureString(Text);
            set { }
        }

        protected override void DrawElement(SpriteBatch spriteBatch, Vector2 position)
        {
            if (!string.IsNullOrEmpty(Text))
            {
                spriteBatch.DrawString(UILayout.GetFont(FontSize), Text, position, Color);
            }
        }
    }
}
