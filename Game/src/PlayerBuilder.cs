using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

using VikingEngine;

namespace Game{
    /// <summary>
    /// The player named "player": under a gravity of 25 a jump clears about three tiles, one extra
    /// jump is left in the air, walls can be slid down and jumped off, and a death lasts a second.
    /// </summary>
    class PlayerBuilder : GameObjectBuilder{
        public PlayerBuilder(){
            Name = "player";
            Transform.Size = new Vector2(0.7f, 1.6f);

            AddSprite(null, (int)GameObjectLayers.Player);
            AddComponent<Animator>();
            AddComponent<Physics>();
            AddComponent<Collider>();
            AddComponent<AudioSource>();

            PlayerMovement playerMovement = AddComponent<PlayerMovement>();
            playerMovement.LeftKeys = new Keys[] { Keys.Left, Keys.A };
            playerMovement.RightKeys = new Keys[] { Keys.Right, Keys.D };
            playerMovement.MaxSpeed = 7;
            playerMovement.GroundAccelerate = 60;
            playerMovement.AirAccelerate = 40;
            playerMovement.Deaccelerate = 50;

            PlayerJump playerJump = AddComponent<PlayerJump>();
            playerJump.JumpKeys = new Keys[] { Keys.Space, Keys.Up, Keys.W };
            playerJump.UpwardAngleThreshold = 30;
            playerJump.WallAngleThreshold = 30;
            playerJump.JumpForce = 13;
            playerJump.ExtraJumpForce = 10;
            playerJump.WallJumpForce = 13;
            playerJump.FallExtraGravity = 1;
            playerJump.LowJumpExtraGravity = 2;
            playerJump.ExtraJumps = 1;
            playerJump.JumpMaxCollisionInterval = 0.1f;
            playerJump.WallJumpMaxCollisionInterval = 0.15f;
            playerJump.WallJumpNormalMultiplier = 1;
            playerJump.WallSlideAntiGravity = 1.5f;
            playerJump.MinLandNoiseYVelocity = 5;

            AddComponent<PlayerAnimation>();
            AddComponent<PlayerDeath>().DeathTime = 1;
            AddComponent<PlayerCinematic>();
            AddComponent<PlayerEasterEgg>();
        }
    }
}
