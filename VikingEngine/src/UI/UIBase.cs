using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace VikingEngine.UI.Elements
{
    /// <summary>
    /// An element drawn over the world, placed in pixels from a point of the window, or of its
    /// parent when it has one; its children move with it.
    /// </summary>
    public abstract class UIBase
    {
        public enum UIAnchor
        {
            TopLeft,
            TopCenter,
            Center,
            BottomLeft,
            BottomRight,
            /// <summary>
            /// From the parent's top-left corner.
            /// </summary>
            ShapeContent,
            TOP_LEFT
        }

        /// <summary>
        /// Drawing order; later layers are drawn above.
        /// </summary>
        public enum UILayer
        {
            Foundation,
            UIMenu
        }

        public UIAnchor Anchor { get; set; } = UIAnchor.Center;
        public Vector2 LocalPosition { get; set; }
        public virtual Vector2 Size { get; set; }
        public Color Color { get; set; } = Color.White;
        public UILayer Layer { get; set; }
        public bool Enabled { get; set; } = true;
        public UIBase Parent { get; private set; }

        private List<UIBase> children = new List<UIBase>();

        /// <summary>
        /// With keepScreenPosition the child stays where it is on the window; without, its local
        /// position counts from the parent from now on.
        /// </summary>
        public void AddChild(UIBase child, bool keepScreenPosition)
        {
            Vector2 screenPosition = child.GetScreenPosition();
            child.Parent = this;
            children.Add(child);
            if (keepScreenPosition)
            {
                child.LocalPosition += screenPosition - child.GetScreenPosition();
            }
        }

        /// <summary>
        /// The top-left corner on the window, in pixels.
        /// </summary>
        public Vector2 GetScreenPosition()
        {
            if (Parent != null)
            {
                return UILayout.Place(Anchor, LocalPosition, Size, Parent.GetScreenPosition(), Parent.Size);
            }
            Viewport viewport = Engine.Viewport;
            return UILayout.Place(Anchor, LocalPosition, Size, Vector2.Zero, new Vector2(viewport.Width, viewport.Height));
        }

        public void Update()
        {
            if (!Enabled)
            {
                return;
            }
            UpdateElement();
            foreach (UIBase child in children)
            {
                child.Update();
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            if (!Enabled)
            {
                return;
            }
            DrawElement(spriteBatch, GetScreenPosition());
            foreach (UIBase child in children)
            {
                child.Draw(spriteBatch);
            }
        }

        protected virtual void UpdateElement()
        {
        }

        protected abstract void DrawElement(SpriteBatch spriteBatch, Vector2 position);
    }
}
