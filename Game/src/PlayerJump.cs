/*
 * Runs the player's jumping: normal jumps from the ground, wall jumps off side walls, a limited
 * number of mid-air extra jumps, and gravity tweaks that shape the arc. Solid collisions feed the
 * state. A hit with an upward normal becomes the last ground contact, and one with a sideways
 * normal the last wall contact. IsGrounded and CanWallJump accept a contact only while it is
 * younger than its interval. Update calls Jump on a key press, which takes the first allowed jump
 * type, then calls BetterJump every frame. PlayerAnimation reads CanWallJump and LastWallCollision
 * to choose the wall slide pose.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using VikingEngine;

namespace Game
{
    class PlayerJump : Component, IScriptable
    {
        public float UpwardAngleThreshold { get; set; }
        public float WallAngleThreshold { get; set; }
        public float JumpForce { get; set; }
        public float ExtraJumpForce { get; set; }
        public float WallJumpForce { get; set; }
        public float FallExtraGravity { get; set; }
        public float LowJumpExtraGravity { get; set; }
        public int ExtraJumps { get; set; }
        public float JumpMaxCollisionInterval { get; set; }
        public float WallJumpMaxCollisionInterval { get; set; }
        public float WallJumpNormalMultiplier { get; set; }
        public float WallSlideAntiGravity { get; set; }
        public float MinLandNoiseYVelocity { get; set; }

        public bool IsGrounded
        {
            get
            {
                // A contact counts as ground for JumpMaxCollisionInterval seconds, so a jump
                // pressed just after leaving a ledge still works; with an interval of 0.1, a
                // ground hit at 5.00 s allows grounded jumps until 5.10 s.
                return lastGroundCollision != null && Engine.TotalSeconds - lastGroundCollision.totalSeconds < JumpMaxCollisionInterval;
            }
        }

        public bool CanWallJump
        {
            get
            {
                // Grounded wins, so the player cannot wall jump while standing beside a wall.
                return !IsGrounded && lastWallCollision != null && Engine.TotalSeconds - lastWallCollision.totalSeconds < WallJumpMaxCollisionInterval;
            }
        }

        public Collision LastWallCollision { get { return lastWallCollision; } }

        public Keys[] JumpKeys { get; set; }

        Physics physics;
        Collider collider;

        Collision lastGroundCollision;
        Collision lastWallCollision;

        int extraJumpsPerformed;

        public void Start()
        {
            physics = AddRequiredComponent<Physics>();
            collider = AddRequiredComponent<Collider>();

            collider.OnCollision += Collider_OnCollision;
        }

        public void Update()
        {
            if (Input.KeyDown(JumpKeys))
                Jump();

            BetterJump();
        }

        public void BetterJump()
        {
            // Positive Y is falling. A fall gets extra gravity; a rise without the jump key held
            // gets LowJumpExtraGravity, so releasing early cuts the jump short. The wall slide
            // term then pushes against gravity while falling along a wall, slowing the slide.
            if (physics.Velocity.Y > 0)
                physics.AddVelocity(Physics.Gravity * FallExtraGravity * Engine.DeltaTime);
            else if (physics.Velocity.Y < 0 && !Input.Key(JumpKeys))
                physics.AddVelocity(Physics.Gravity * LowJumpExtraGravity * Engine.DeltaTime);
            
            if (physics.Velocity.Y > 0 && CanWallJump)
                physics.AddVelocity(-Physics.Gravity * WallSlideAntiGravity * Engine.DeltaTime);
        }

        void SpawnJumpCloud(Vector2 jumpDirection)
        {
            GameObject jumpCloud = GameWorld.I.GetActiveScene().AddGameObject<JumpCloudBuilder>();

            // position the jump cloud so it looks seamless from the direction it is shooting
            jumpCloud.Transform.Position = gameObject.Transform.Position + Vector2Extension.Down * gameObject.Transform.Size.Y * 0.5f;
            // The cloud starts at the player's bottom centre and is pulled back along the jump
            // direction by half its own height, then travels opposite to the jump.
            jumpCloud.Transform.Position -= jumpDirection.Normalized() * jumpCloud.Transform.Size.Y * 0.5f;

            // sets path and parameters
            jumpCloud.GetComponent<JumpCloudBehaviour>().MovementDirection = -jumpDirection;
        }

        public void Jump()
        {
            // selects jump type

            if (IsGrounded)
            {
                // Every jump type resets the extra jump counter except the extra jump itself.
                extraJumpsPerformed = 0;
                
                // normal jump
                physics.AddVelocity(JumpForce * Vector2Extension.Up);

                // un-ground, lol
                lastGroundCollision = null;

                SpawnJumpCloud(Vector2Extension.Up);

                // audios!
                gameObject.GetComponent<AudioSource>().Play(new AudioClip("Audio/Game/Player/jump", 1f, false, false));
                gameObject.GetComponent<AudioSource>().Play(new AudioClip("Audio/Game/Player/jump_" + Rng.NextInt(1, 4), 1f, false, false));

            }
            else if (CanWallJump)
            {
                extraJumpsPerformed = 0;

                // wall jump
                physics.SetVelocity(new Vector2(physics.Velocity.X, 0));
                // Up plus the wall normal scaled by WallJumpNormalMultiplier, normalized, so the
                // speed is always WallJumpForce and only the angle depends on the multiplier; with
                // multiplier 1 the push points halfway between straight up and the normal.
                Vector2 wallJumpVelocity = WallJumpForce * (Vector2Extension.Up + lastWallCollision.normal * WallJumpNormalMultiplier).Normalized();

                physics.AddVelocity(wallJumpVelocity);

                // out of wall!
                lastWallCollision = null;

                SpawnJumpCloud(wallJumpVelocity);

                // audios!
                gameObject.GetComponent<AudioSource>().Play(new AudioClip("Audio/Game/Player/wall_jump", 1f, false, false));
                gameObject.GetComponent<AudioSource>().Play(new AudioClip("Audio/Game/Player/jump_" + Rng.NextInt(1, 4), 1f, false, false));
            }
            else if (extraJumpsPerformed < ExtraJumps)
            {
                // The extra jump replaces vertical velocity with -ExtraJumpForce instead of adding
                // to it, so its height does not depend on the fall speed at that moment.
                extraJumpsPerformed++;
                // extra jump
                physics.SetVelocity(new Vector2(physics.Velocity.X, -ExtraJumpForce));

                SpawnJumpCloud(Vector2Extension.Up);

                // audios!
                gameObject.GetComponent<AudioSource>().Play(new AudioClip("Audio/Game/Player/double_jump", 1f, false, false));
                gameObject.GetComponent<AudioSource>().Play(new AudioClip("Audio/Game/Player/jump_" + Rng.NextInt(1, 4), 1f, false, false));

            }
        }

        void Collider_OnCollision(Collision obj)
        {
            // cool spikes! (not collide)
            if (!obj.hitGameObject.GetComponent<Collider>().isSolid) return;

            // Normals are classed by their angle to Up, Left or Right against the two thresholds;
            // a normal can pass both tests and then counts as ground and wall at once.
            bool isUpward = obj.normal.AngleBetween(Vector2Extension.Up) < UpwardAngleThreshold;
            bool isWall = obj.normal.AngleBetween(Vector2Extension.Left) < WallAngleThreshold || obj.normal.AngleBetween(Vector2Extension.Right) < WallAngleThreshold;

            if (isUpward)
            {
                // The landing sound plays only on the first ground contact after being airborne,
                // and only when the impact's vertical speed reached MinLandNoiseYVelocity, so
                // small drops stay quiet.
                if (!IsGrounded && obj.velocity.Y >= MinLandNoiseYVelocity)
                {
                    gameObject.GetComponent<AudioSource>().Play(new AudioClip("Audio/Game/Player/land", 1f, false, false));
                    gameObject.GetComponent<AudioSource>().Play(new AudioClip("Audio/Game/Player/land_" + Rng.NextInt(1, 4), 1f, false, false));
                }
                    

                lastGroundCollision = obj;
                extraJumpsPerformed = 0;
            }
                

            if (isWall)
                lastWallCollision = obj;
        }

        public void Removed()
        {
        }
    }
}
