/*
 * Watches the player's collisions and, once the trigger object is touched, keeps shifting colours
 * every frame; nothing in this component switches the effect back off.
 */
using Microsoft.Xna.Framework;
using VikingEngine;

namespace Game
{
    /// <summary>
    /// Touching "king_obberio" starts cycling the camera background hue; the speedrun timer text
    /// takes the opposite hue.
    /// </summary>
    class PlayerEasterEgg : Component, IScriptable
    {
        Collider collider;
        bool enabled;
        float cycleSpeed;
        Camera camera;

        public void Start()
        {
            // At 130 degrees per second the hue goes once around the 360-degree wheel in about 2.8
            // seconds.
            cycleSpeed = 130; // hue degrees per second

            collider = AddRequiredComponent<Collider>();
            collider.OnCollision += Collider_OnCollision;

            camera = GameWorld.I.GetActiveScene().FindObjectByName("camera", false).GetComponent<Camera>();
        }

        public void Update()
        {
            if (enabled)
            {
                camera.backgroundColor = camera.backgroundColor.RotateHue(cycleSpeed * Engine.DeltaTime);
                // A 180-degree rotation gives the opposite hue on the colour wheel.
                SpeedrunTimerBehaviour.SetColor(camera.backgroundColor.RotateHue(180));
            }
        }

        private void Collider_OnCollision(Collision obj)
        {
            if (obj.hitGameObject.Name == "king_obberio")
            {
                enabled = true;
                // Each touch restarts the cycle from pure red.
                camera.backgroundColor = Color.Red;
            }
        }

        public void Removed()
        {
        }
    }
}
