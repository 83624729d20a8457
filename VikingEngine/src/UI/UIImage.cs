using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace VikingEngine.UI.Elements
{
    /// <summary>
    /// A picture stretched to its size and tinted by its colour.
    /// </summary>
    public class UIImage : UIBase
    {
        /// <summary>
        /// Content name of the picture.
        /// </summary>
        public string ImageName { get; set; }

        protected override void DrawElement(SpriteBatch spriteBatch, Vector2 position)
        {
            if (ImageName != null)
            {
                Texture2D texture = Engine.ContentManager.Load<Texture2D>(ImageName);
                spriteBatch.Draw(texture, new Rectangle(position.ToPoint(), Size.ToPoint()), Color);
            }
        }
    }
}
