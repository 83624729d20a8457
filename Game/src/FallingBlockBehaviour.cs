/*
 * Makes a block the player can stand on only for a while. Contact with the player builds up anger
 * over time; past ShakeAnger the block jitters, and past MaxAnger it falls under physics and later
 * snaps back. Start caches the start position, adds Physics and Collider, and subscribes to
 * collisions and to the player's PlayerDeath.OnRespawn, so blocks reset whenever the player
 * respawns. Update chooses between the resting and falling states using isFallen. Only Respawn and
 * StartFalling flip that flag, and each also toggles which of collider and physics is active.
 */
using Microsoft.Xna.Framework;
using VikingEngine;

namespace Game
{
    class FallingBlockBehaviour : Component, IScriptable
    {
        /// <summary>
        /// Anger gained per second while the player has touched the block within the last
        /// GrudgeTime seconds; with Temper 2 and MaxAnger 1, about half a second of contact drops
        /// it.
        /// </summary>
        public float Temper { get; set; }

        public float CoolRate { get; set; }

        public float GrudgeTime { get; set; }

        public float MaxAnger { get; set; }

        public float ShakeAnger { get; set; }

        public float ShakeAmount { get; set; }

        public float ShakeDelay { get; set; }

        public float RespawnDelay { get; set; }

        public float FallVelocity { get; set; }

        public float FallRotationSpeed { get; set; }

        // extra gravity when falling,
        // because normal gravity might be weird
        public float FallExtraGravity { get; set; }



        Physics physics;
        Collider collider;

        // counts how long a block has been touched
        float anger;

        /// <summary>
        /// Engine time of the most recent player contact, stamped from the collision; anger keeps
        /// rising until GrudgeTime seconds have passed since this.
        /// </summary>
        float lastTouchTime;

        float nextShakeTime;


        bool isFallen;

        float respawnTime;

        Vector2 initialPosition;

        public void Start()
        {
            // remember the initial position of the block
            initialPosition = gameObject.Transform.Position;
            isFallen = false;
            anger = 0;

            // add required components
            physics = AddRequiredComponent<Physics>();
            collider = AddRequiredComponent<Collider>();
            collider.OnCollided += Collider_OnCollided;

            // Needs an object named "player" that carries PlayerDeath in the active scene at
            // Start; the subscription resets the block together with the player.
            GameWorld.I.GetActiveScene().FindObjectByName("player", false).GetComponent<PlayerDeath>().OnRespawn += FallingBlockBehaviour_OnRespawn;

            // Starts in the resting state, with physics off and collider on.
            Respawn();
        }

        void Collider_OnCollided(Collision obj)
        {
            if (isFallen) return;
            // Only the player's touch counts; other moving objects leave the grudge unchanged.
            if (obj.movingGameObject.Name != "player") return;

            lastTouchTime = obj.totalSeconds;
        }

        private void FallingBlockBehaviour_OnRespawn()
        {
            Respawn();
        }

        public void Update()
        {
            if (isFallen)
                FallenUpdate();
            else
                NotFallenUpdate();
        }

        void NotFallenUpdate()
        {
            float timeSinceTouched = Engine.TotalSeconds - lastTouchTime;

            // Both branches scale by the frame delta, so anger changes at Temper or CoolRate per
            // second, and cooling is clamped at zero.
            if (timeSinceTouched < GrudgeTime)
            {
                anger += Temper * Engine.DeltaTime;

                if (anger > MaxAnger)
                    StartFalling();
            }
            else
            {
                anger -= CoolRate * Engine.DeltaTime;

                if (anger < 0)
                    anger = 0;
            }

            // A new random tilt is picked only every ShakeDelay seconds and held in between; the
            // tilt returns to zero once anger falls to ShakeAnger or below.
            if (anger > ShakeAnger)
            {
                // is time to shake?
                if (Engine.TotalSeconds > nextShakeTime)
                {
                    nextShakeTime = Engine.TotalSeconds + ShakeDelay;

                    // shake
                    gameObject.Transform.Rotation = Rng.NextFloat(-ShakeAmount, ShakeAmount);
                }

            }
            else
                gameObject.Transform.Rotation = 0;
        }

        void FallenUpdate()
        {
            gameObject.Transform.Rotation += FallRotationSpeed * Engine.DeltaTime;
            // Adds FallExtraGravity times the per-frame gravity step on top of whatever Physics
            // applies itself.
            physics.AddVelocity(Physics.Gravity * FallExtraGravity * Engine.DeltaTime);

            // should the falling block respawn?
            if (Engine.TotalSeconds > respawnTime)
                Respawn();
        }

        void Respawn()
        {
            // puts the falling block back on the starting point
            gameObject.Transform.Position = initialPosition;

            // resets block info
            anger = 0;
            isFallen = false;

            // handles position cleanup and components disable/enable
            physics.SetVelocity(Vector2.Zero);
            // Physics is disabled while resting so the block stays at initialPosition; the
            // velocity is cleared first, so a later fall starts from rest plus only the kick in
            // StartFalling.
            physics.Enabled = false;
            collider.Enabled = true;
        }

        void StartFalling()
        {
            isFallen = true;
            respawnTime = Engine.TotalSeconds + RespawnDelay;
            // With the collider off, the player drops through and no further contact is recorded
            // while the block falls.
            collider.Enabled = false;
            physics.Enabled = true;

            // A kick of FallVelocity in a random direction, so blocks do not all fall the same
            // way.
            physics.AddVelocity(Rng.OnUnitCircle * FallVelocity);

            gameObject.GetComponent<AudioSource>().Play(new AudioClip("Audio/Game/block_fall", 1f, false, false));
        }

        public void Removed()
        {
        }
    }
}
