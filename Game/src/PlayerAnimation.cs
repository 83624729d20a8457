/*
 * Picks the player's animation and facing each frame from its velocity, the keys held and wall
 * contact. Start builds five sprite-sheet animations, all cut from 378 by 908 frames laid out
 * horizontally, and begins on idle. Update sets the horizontal flip first and then the animation.
 * Both steps read Physics, PlayerMovement keys and PlayerJump, but they change only the
 * SpriteRenderer and the Animator. IdleAnimation is public because PlayerCinematic resets the
 * animator to it.
 */
using VikingEngine;

namespace Game
{
    class PlayerAnimation : Component, IScriptable
    {
        SpriteRenderer spriteRenderer;
        Physics physics;
        PlayerMovement playerMovement;
        PlayerJump playerJump;
        Animator animator;

        public Animation IdleAnimation { get; set; }

        Animation runAnimation;
        Animation jumpAnimation;
        Animation fallAnimation;
        Animation wallSlideAnimation;

        public void Start()
        {
            spriteRenderer = AddRequiredComponent<SpriteRenderer>();
            physics = AddRequiredComponent<Physics>();
            playerMovement = AddRequiredComponent<PlayerMovement>();
            playerJump = AddRequiredComponent<PlayerJump>();
            animator = AddRequiredComponent<Animator>();

            // Frame count divided by fps gives the loop length: four frames at 5 fps repeat every
            // 0.8 seconds, and six walk frames at 20 fps every 0.3 seconds.
            IdleAnimation = new Animation
            {
                fps = 5,
                loop = true,
                sprite = "Sprites/Game/Player/idle",
                rectangles = Animation.GenerateHorizontalRectangles(378, 908, 4),
                startFrame = 0,
                autoStart = true
            };

            runAnimation = new Animation
            {
                fps = 20,
                loop = true,
                sprite = "Sprites/Game/Player/walk",
                rectangles = Animation.GenerateHorizontalRectangles(378, 908, 6),
                startFrame = 0,
                autoStart = true
            };

            // Jump, wall slide and fall each consist of a single frame.
            jumpAnimation = new Animation
            {
                fps = 1,
                loop = false,
                sprite = "Sprites/Game/Player/jump",
                rectangles = Animation.GenerateHorizontalRectangles(378, 908, 1),
                startFrame = 0,
                autoStart = true
            };

            wallSlideAnimation = new Animation
            {
                fps = 1,
                loop = false,
                sprite = "Sprites/Game/Player/wall_slide",
                rectangles = Animation.GenerateHorizontalRectangles(378, 908, 1),
                startFrame = 0,
                autoStart = true
            };

            fallAnimation = new Animation
            {
                fps = 1,
                loop = true,
                sprite = "Sprites/Game/Player/fall",
                rectangles = Animation.GenerateHorizontalRectangles(378, 908, 1),
                startFrame = 0,
                autoStart = true
            };

            animator.Animation = IdleAnimation;
        }

        public void Update()
        {
            UpdateFlip();
            UpdateAnimation();
        }

        void UpdateAnimation()
        {
            // Assignments run from lowest to highest priority, each overriding the last: wall
            // slide beats fall, fall beats jump, and jump beats run or idle. The 0.001 margins
            // ignore tiny leftover velocities. Negative Y is upward here, matching PlayerJump's
            // extra jump, which sets Y to -ExtraJumpForce.
            animator.Animation = Mathf.Abs(physics.Velocity.X) > 0.001f 
                ? runAnimation : IdleAnimation;

            if (physics.Velocity.Y < -0.001f)
                animator.Animation = jumpAnimation;

            if (physics.Velocity.Y > 0.001f)
                animator.Animation = fallAnimation;

            if (playerJump.CanWallJump)
                animator.Animation = wallSlideAnimation;
        }

        void UpdateFlip()
        {
            // Facing follows the keys only when at most one direction is held; holding both keeps
            // the previous flip, and holding neither changes nothing here.
            if (!Input.Key(playerMovement.LeftKeys) || !Input.Key(playerMovement.RightKeys))
            {
                if (Input.Key(playerMovement.LeftKeys))
                    spriteRenderer.SpriteEffects = Microsoft.Xna.Framework.Graphics.SpriteEffects.FlipHorizontally;
                else if (Input.Key(playerMovement.RightKeys))
                    spriteRenderer.SpriteEffects = Microsoft.Xna.Framework.Graphics.SpriteEffects.None;
            }

            // While moving diagonally through the air, velocity overrides the keys: positive X
            // leaves the sprite unflipped and negative X flips it.
            if (Mathf.Abs(physics.Velocity.Y) > 0.01f 
                && Mathf.Abs(physics.Velocity.X) > 0.01f)
            {
                spriteRenderer.SpriteEffects = physics.Velocity.X > 0.01f ? 
                    Microsoft.Xna.Framework.Graphics.SpriteEffects.None 
                    : Microsoft.Xna.Framework.Graphics.SpriteEffects.FlipHorizontally;
            }

            // Wall contact has the last word: the sprite is unflipped when the last wall normal
            // points toward positive X and flipped otherwise.
            if (playerJump.CanWallJump)
            {
                spriteRenderer.SpriteEffects = playerJump.LastWallCollision.normal.X > 0.01f ?
                    Microsoft.Xna.Framework.Graphics.SpriteEffects.None 
                    : Microsoft.Xna.Framework.Graphics.SpriteEffects.FlipHorizontally;
            }
        }

        public void Removed()
        {
        }
    }
}
