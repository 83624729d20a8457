/*
 * Shows a speech-bubble sprite next to a named scene object for the length of a director keyframe.
 * OnKeyframeStart builds the bubble through the static BuildSpeechBubble, keeps it in
 * spawnedBubble and calls EndKeyframe at once. OnKeyframeEnd then removes that same object from
 * the active scene, so start has to run before end.
 */
using VikingEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Game.Director
{
    class ShowSpeechBubble : Keyframe
    {
        string sprite;
        string gameObjectName;
        Vector2 offset;
        SpriteEffects spriteEffect;

        /// <summary>
        /// Holds the bubble so that OnKeyframeEnd can remove the exact object that OnKeyframeStart
        /// added.
        /// </summary>
        GameObject spawnedBubble;
        public ShowSpeechBubble(string sprite, string gameObjectName, Vector2 offset, SpriteEffects spriteEffect, float waitTime) : base(waitTime)
        {
            this.sprite = sprite;
            this.gameObjectName = gameObjectName;
            this.offset = offset;
            this.spriteEffect = spriteEffect;
        }

        protected override void OnKeyframeEnd()
        {
            GameWorld.I.GetActiveScene().RemoveGameObject(spawnedBubble);
        }

        protected override void OnKeyframeStart()
        {
            spawnedBubble = BuildSpeechBubble(GameWorld.I.GetActiveScene(), gameObjectName, sprite, offset, spriteEffect);
            EndKeyframe();
        }

        public static GameObject BuildSpeechBubble(Scene scene, string gameObjectName, string sprite, Vector2 offset = default, SpriteEffects spriteEffect = SpriteEffects.None)
        {
            GameObject blip = new GameObject();
            blip.Transform.Size = Vector2.One * 2;
            SpriteRenderer sr = blip.AddComponent<SpriteRenderer>();
            sr.Sprite = "Sprites/Cinematics/Speech/" + sprite;
            sr.MatchAspectRatio(false);
            sr.SetLayerDepthAsInt((int)GameObjectLayers.Effects);
            sr.SpriteEffects = spriteEffect;
            // Adds a fixed shift of 1.5 on each axis on top of the caller's offset. Without a flip
            // it gives (-1.5, -1.5), and with FlipHorizontally it gives (1.5, -1.5).
            Vector2 correctOffset = new Vector2((spriteEffect==SpriteEffects.FlipHorizontally ? 1 : -1), -1) * 1.5f;
            blip.Transform.Position = scene.FindObjectByName(gameObjectName, true).Transform.Position + offset + correctOffset;
            scene.AddGameObject(blip);
            
            return blip;
        }

        protected override void OnKeyframeUpdate() { }
        protected override void OnKeyframeEndEarly() { }
    }
}
