using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace VikingEngine
{
    /// <summary>
    /// Draws a picture over its transform's size and rotation.
    /// </summary>
    public class SpriteRenderer : Component
    {
        /// <summary>
        /// Content name of the picture.
        /// </summary>
        public string Sprite { get; set; }

        public Color Color { get; set; } = Color.White;

        public SpriteEffects SpriteEffects { get; set; }

        /// <summary>
        /// Rectangle.Empty draws the whole picture.
        /// </summary>
        public Rectangle SourceRectangle { get; set; }

        public int LayerDepth { get; private set; }

        private bool matchAspectRatio;

        /// <summary>
        /// When on, the width follows the height in the picture's own proportions.
        /// </summary>
        public void MatchAspectRatio(bool value)
        {
            matchAspectRatio = value;
        }

        /// <summary>
        /// Higher layers are drawn above lower ones.
        /// </summary>
        public void SetLayerDepthAsInt(int layer)
        {
            LayerDepth = layer;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            if (string.IsNullOrEmpty(Sprite))
            {
                return;
            }
            Texture2D texture = Engine.ContentManager.Load<Texture2D>(Sprite);
            Rectangle source = SourceRectangle == Rectangle.Empty ? texture.Bounds : SourceRectangle;
            Transform transform = gameObject.Transform;
            if (matchAspectRatio)
            {
                transform.Size = new Vector2(transform.Size.Y * source.Width / source.Height, transform.Size.Y);
            }
            Vector2 scale = transform.Size / new Vector2(source.Width, source.Height);
            spriteBatch.Draw(texture, transform.Position, source, Color, MathHelper.ToRadians(transform.Rotation), new Vector2(source.Width, source.Height) / 2, scale, SpriteEffects, 0);
        }
    }
}
