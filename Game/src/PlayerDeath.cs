/*
 * Kills the player on contact with "ouch"-tagged objects and brings them back at the last
 * checkpoint after DeathTime seconds. Death hides and freezes the player by disabling its
 * components, scatters six limb objects, plays sounds and raises OnDeath. Update waits for the
 * respawn time; Respawn then removes the limbs, moves the player to spawnPoint, re-enables
 * everything and raises OnRespawn, which falling blocks also listen to. Touching a
 * "checkpoint"-tagged object moves spawnPoint there. Start must run before any death, since it
 * creates the limb list and caches the components.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using VikingEngine;

namespace Game
{
    class PlayerDeath : Component, IScriptable
    {
        public float DeathTime;

        public event Action OnDeath;
        public event Action OnRespawn;

        Vector2 spawnPoint;
        bool dead;
        float respawnTime;

        // components
        Collider collider;
        PlayerMovement playerMovement;
        PlayerJump playerJump;
        Physics physics;
        SpriteRenderer spriteRenderer;

        // limb objects
        List<GameObject> limbs;

        void Death()
        {
            // The dead flag makes repeated hazard contacts during one death do nothing, so limbs
            // and sounds spawn once.
            if (dead) return;

            dead = true;
            respawnTime = Engine.TotalSeconds + DeathTime;

            // disables player controls, physics and rendering
            SetComponentsEnabled(false);

            // shows the player parts
            SpawnLimbs();

            // play sound effects
            gameObject.GetComponent<AudioSource>().Play(new AudioClip("Audio/Game/Player/death", 1f, false, false));
            // Two sounds play together: a shared death sound and a randomly numbered variation.
            gameObject.GetComponent<AudioSource>().Play(new AudioClip("Audio/Game/Player/death_" + Rng.NextInt(1, 5), 1f, false, false));

            OnDeath?.Invoke();
        }

        void SetComponentsEnabled(bool value)
        {
            spriteRenderer.Enabled = value;
            physics.Enabled = value;
            playerMovement.Enabled = value;
            playerJump.Enabled = value;
            // The collider itself is not disabled; only its isSolid flag is cleared here and
            // restored on respawn.
            collider.isSolid = value;
        }

        void SpawnLimbs()
        {
            Scene activeScene = GameWorld.I.GetActiveScene();

            // One size per limb, each scaled from Vector2.One. Index i uses sprite limb_(i+1), so
            // the six entries map to limb_1 through limb_6, and each renderer then matches its
            // sprite's aspect ratio.
            float[] limbSizes = new float[6] { 0.25f, 0.25f, 0.35f, 0.25f, 0.25f, 0.4f };
            
            for (int i = 0; i < limbSizes.Length; i++)
            {
                // spawn limb
                GameObject limb = activeScene.AddGameObject<PlayerLimbBuilder>();

                // save limb
                limbs.Add(limb);

                // adjust limb
                limb.Transform.Position = gameObject.Transform.Position;
                limb.Transform.Size = Vector2.One * limbSizes[i];

                // update limb sprite
                SpriteRenderer limbRenderer = limb.GetComponent<SpriteRenderer>();
                limbRenderer.Sprite = "Sprites/Game/Player/Limbs/limb_" + (i + 1);
                limbRenderer.MatchAspectRatio(true);
            }
        }

        void DespawnLimbs()
        {
            Scene activeScene = GameWorld.I.GetActiveScene();

            foreach (GameObject limb in limbs)
                activeScene.RemoveGameObject(limb);

            // Cleared so the next death starts with an empty list.
            limbs.Clear();
        }

        void Respawn()
        {
            // cleanup
            physics.SetVelocity(Vector2.Zero);
            // Velocity is zeroed and limbs removed before the player reappears, so the restored
            // body does not carry the motion it had when it died.
            DespawnLimbs();

            // player logic
            gameObject.Transform.Position = spawnPoint;
            dead = false;

            // enables components
            SetComponentsEnabled(true);

            OnRespawn?.Invoke();
        }

        public void Start()
        {
            limbs = new List<GameObject>();

            spawnPoint = gameObject.Transform.Position;
            dead = false;

            // add required components
            collider = AddRequiredComponent<Collider>();
            spriteRenderer = AddRequiredComponent<SpriteRenderer>();
            playerJump = AddRequiredComponent<PlayerJump>();
            playerMovement = AddRequiredComponent<PlayerMovement>();
            physics = AddRequiredComponent<Physics>();
            collider.OnCollision += Collider_OnCollision;
        }

        private void Collider_OnCollision(Collision obj)
        {
            if (obj.hitGameObject.HasTag("ouch"))
            {
                Death();
            }
            else if (obj.hitGameObject.HasTag("checkpoint"))
            {
                PickupCheckpoint(obj.hitGameObject);
            }
        }

        void PickupCheckpoint(GameObject other)
        {
            // The respawn point is the checkpoint's bottom edge. Its collider is turned off, so
            // each checkpoint is collected, and its sound played, once.
            spawnPoint = other.Transform.Bottom;
            other.GetComponent<Animator>().Animation = CheckPointBuilder.CheckpointUpAnimation;
            other.GetComponent<Collider>().Enabled = false;

            gameObject.GetComponent<AudioSource>().Play(new AudioClip("Audio/Game/checkpoint", 1f, false, false));
        }

        public void Update()
        {
            // Respawn happens on the first frame after respawnTime has passed.
            if (dead && respawnTime < Engine.TotalSeconds)
                Respawn();
        }

        public void Removed()
        {
        }
    }
}
