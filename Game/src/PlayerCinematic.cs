/*
 * Lets a scripted sequence freeze or free the player, and starts the ending when the player
 * touches the object named "gun", provided a DirectorBehaviour instance exists. Unlike the other
 * player components it is not IScriptable, and it fetches its required components and hooks the
 * collision handler in its constructor.
 */
using Microsoft.Xna.Framework;
using VikingEngine;

namespace Game
{
    class PlayerCinematic : Component
    {
        PlayerAnimation playerAnimation;
        PlayerJump playerJump;
        PlayerMovement playerMovement;
        Animator animator;
        Collider collider;
        Physics physics;

        public PlayerCinematic()
        {
            playerAnimation = AddRequiredComponent<PlayerAnimation>();
            playerJump = AddRequiredComponent<PlayerJump>();
            playerMovement = AddRequiredComponent<PlayerMovement>();
            animator = AddRequiredComponent<Animator>();
            collider = AddRequiredComponent<Collider>();
            physics = AddRequiredComponent<Physics>();

            collider.OnCollision += Collider_OnCollision;
        }

        private void Collider_OnCollision(Collision obj)
        {
            if (obj.hitGameObject.Name == "gun" && DirectorBehaviour.I != null)
                DirectorBehaviour.I.RunEnding();
        }

        public void SetPlayerControls(bool enabled)
        {
            playerAnimation.Enabled = enabled;
            playerJump.Enabled = enabled;
            playerMovement.Enabled = enabled;
            
            // The animator is set to idle before it is disabled, so a frozen player shows idle
            // rather than a run or jump pose; zeroing velocity stops any drift while controls are
            // off.
            animator.Animation = playerAnimation.IdleAnimation;
            animator.Enabled = enabled;

            if (!enabled)
                physics.SetVelocity(Vector2.Zero);
        }
    }
}
