/*
 * Drives a short-lived puff that drifts along MovementDirection at MovementSpeed, turned to face
 * that way, fades out over Lifetime seconds and then removes its own object from the scene.
 */
using Microsoft.Xna.Framework;
using VikingEngine;

namespace Game
{
    class JumpCloudBehaviour : Component, IScriptable
    {
        public float Lifetime;
        public float MovementSpeed;
        public Vector2 MovementDirection;

        float spawnTime;

        SpriteRenderer spriteRenderer;

        public void Start()
        {
            spawnTime = Engine.TotalSeconds;
            spriteRenderer = AddRequiredComponent<SpriteRenderer>();
        }

        public void Update()
        {
            gameObject.Transform.Rotation = -Vector2Extension.Down.AngleBetween(MovementDirection);
            gameObject.Transform.Position += MovementDirection.Normalized() * MovementSpeed * Engine.DeltaTime;

            // Fraction of lifetime elapsed: with Lifetime 0.5 and 0.25 s since spawn this is 0.5,
            // so alpha is Lerp(255, 0, 0.5) = 127.5, cast to 127.
            float progressPercentage = (Engine.TotalSeconds - spawnTime) / Lifetime;
            Color color = spriteRenderer.Color;
            color.A = (byte)Mathf.Lerp(255, 0, progressPercentage);
            spriteRenderer.Color = color;

            if (progressPercentage >= 1)
                GameWorld.I.GetActiveScene().RemoveGameObject(gameObject);
        }

        public void Removed()
        {
        }
    }
}
