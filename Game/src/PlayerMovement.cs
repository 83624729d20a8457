/*
 * Sets the player's horizontal velocity from keyboard input each frame and leaves the vertical
 * velocity as Physics has it. Acceleration uses the ground or air rate depending on
 * PlayerJump.IsGrounded. When no key changed the speed it brakes toward zero, then it clamps to
 * MaxSpeed and writes the result back. Start must run first to fetch both components.
 */
using Microsoft.Xna.Framework.Input;
using VikingEngine;

namespace Game
{
    class PlayerMovement : Component, IScriptable{
        private Physics physics;
        private PlayerJump playerJump;

        public float MaxSpeed { get; set; }
        public float GroundAccelerate { get; set; }
        public float AirAccelerate { get; set; }
        public float Deaccelerate { get; set; }

        public Keys[] LeftKeys { get; set; }
        public Keys[] RightKeys { get; set; }
        
        public void Start() {
            // Initalize Components
            physics = this.AddRequiredComponent<Physics>(); 
            playerJump = this.AddRequiredComponent<PlayerJump>();
        }

        public void Update() {
            float velocityX = physics.Velocity.X;
            // With GroundAccelerate 60 and a DeltaTime of 0.02, each held key adds 1.2 this frame.
            float acceleration = (playerJump.IsGrounded == true ? GroundAccelerate : AirAccelerate) * Engine.DeltaTime;
            float deceleration = Deaccelerate * Engine.DeltaTime;

            // Handle input
            if (Input.Key(LeftKeys))
            {
                velocityX -= acceleration;
            }
            if (Input.Key(RightKeys))
            {
                velocityX += acceleration;
            }

            // Decrease speed by 'deaccelerate' if player isn't pressing a movement key
            if (velocityX == physics.Velocity.X)
            {
                // Min keeps braking from passing zero: a speed of 0.5 with a deceleration of 1.0
                // ends at 0, not at -0.5.
                velocityX -= Mathf.Sign(velocityX) * Mathf.Min(Mathf.Abs(velocityX), deceleration);
            }

            // Clamp speed
            if (Mathf.Abs(velocityX) > MaxSpeed)
            {
                // Keeps the direction and caps the size: -9 with MaxSpeed 7 becomes -7.
                velocityX = MaxSpeed * Mathf.Sign(velocityX);
            }

            // Apply speed
            physics.SetVelocity(new Microsoft.Xna.Framework.Vector2(velocityX, physics.Velocity.Y));
        }

        public void Removed() { }
    }
}
