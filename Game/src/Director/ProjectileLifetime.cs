/*
 * Spawns a projectile sprite beside the object named "gun" when it starts and removes it when it
 * ends, so the projectile lives for the wait time.
 */
using Microsoft.Xna.Framework;
using VikingEngine;

namespace Game.Director
{
    class ProjectileLifetime : Keyframe
    {
        private GameObject spawnedProjectile;

        public ProjectileLifetime(float waitTime) : base(waitTime)
        {
        }

        protected override void OnKeyframeEnd()
        {
            GameWorld.I.GetActiveScene().RemoveGameObject(spawnedProjectile);
        }

        protected override void OnKeyframeStart()
        {
            // The reference is kept so OnKeyframeEnd can remove this exact object. In skip mode
            // the end runs right after the start, so the projectile is added and removed within
            // the same call.
            spawnedProjectile = BuildProjectile();
            EndKeyframe();
        }

        private GameObject BuildProjectile()
        {
            GameObject proj = new GameObject();
            proj.Transform.Size = Vector2.One * 4f;
            var spriteRenderer = proj.AddComponent<SpriteRenderer>();
            spriteRenderer.Sprite = "Sprites/Cinematics/Gun/projectile";
            spriteRenderer.MatchAspectRatio(false);
            spriteRenderer.SetLayerDepthAsInt(5);
            // The projectile is placed at a fixed offset from the gun's position: 6 units right
            // and 0.9 further along y.
            proj.Transform.Position = GameWorld.I.GetActiveScene().FindObjectByName("gun").Transform.Position + new Vector2(6, 0.9f);
            GameWorld.I.GetActiveScene().AddGameObject(proj);
            return proj;
        }

        protected override void OnKeyframeUpdate()
        {
        }

        protected override void OnKeyframeEndEarly()
        {
        }
    }
}
