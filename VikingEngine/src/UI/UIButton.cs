using System;
using FontStashSharp;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace VikingEngine.UI.Elements
{
    /// <summary>
    /// A picture, or a plain grey box when none is named, with its text in the middle; clicked
    /// with the left mouse button.
    /// </summary>
    public class UIButton : UIBase
    {
        public string Text { get; set; } = "";
        public string ImageName { get; set; }
        public int FontSize { get; set; } = 20;

        /// <summary>
        /// Runs once for each click on the button.
        /// </summary>
        public virtual Action OnClick { get; set; }

        /// <summary>
        /// Raised once each time the pointer comes over the button.
        /// </summary>
        public event Action OnHoverEnter;

        private bool hovered;

        public UIButton()
        {
            Size = new Vector2(200, 80);
        }

        protected override void UpdateElement()
        {
            Vector2 position = GetScreenPosition();
            Vector2 mouse = Input.MousePosition;
            bool wasHovered = hovered;
            hovered = mouse.X >= position.X && mouse.Y >= position.Y && mouse.X < position.X + Size.X && mouse.Y < position.Y + Size.Y;
            if (hovered && !wasHovered)
            {
                OnHoverEnter?.Invoke();
            }
            if (hovered && Input.MouseClicked)
            {
                OnClick?.Invoke();
            }
        }

        protected override void DrawElement(SpriteBatch spriteBatch, Vector2 position)
        {
            Rectangle area = new Rectangle(position.ToPoint(), Size.ToPoint());
            if (ImageName != null)
            {
                spriteBatch.Draw(Engine.ContentManager.Load<Texture2D>(ImageName), area, Color);
            }
            else
            {
                spriteBatch.Draw(Engine.Pixel, area, new Color(190, 190, 200));
            }
            if (!string.IsNullOrEmpty(Text))
            {
                var font = UILayout.GetFont(FontSize);
                Vector2 textSize = font.MeasureString(Text);
                spriteBatch.DrawString(font, Text, position + (Size - textSize) / 2, Color.Black);
            }
        }
    }
}
