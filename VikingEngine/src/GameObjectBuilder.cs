namespace VikingEngine
{
    /// <summary>
    /// A game object whose constructor sets it up: its name, tags, size and components.
    /// </summary>
    public abstract class GameObjectBuilder : GameObject
    {
        /// <summary>
        /// Adds a SpriteRenderer drawing the picture on that layer.
        /// </summary>
        protected SpriteRenderer AddSprite(string sprite, int layer)
        {
            SpriteRenderer spriteRenderer = AddComponent<SpriteRenderer>();
            spriteRenderer.Sprite = sprite;
            spriteRenderer.SetLayerDepthAsInt(layer);
            return spriteRenderer;
        }
    }
}
