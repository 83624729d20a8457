/*
 * Ending scene that lays out a ground strip, the dead treasure, the gun, the flipped boss with an
 * ok-hand speech bubble, three employees and a camera over the treasure. Start plays the boss
 * victory sound and sets a five-second timer. Every Update pins the player in a fixed still pose
 * and, once the timer passes, loads the main menu.
 */
using VikingEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Game.Director;

namespace Game.Scenes
{
    internal class VictoryScene : Scene
    {
        private GameObject player;
        private float sceneSwitchTime;
        private float sceneShowTime = 5f;

        public VictoryScene()
        {
            // 45 platforms from x -15 to 29 on row 1 form the ground for the objects placed at y
            // 0.5.
            for (int i = -15; i < 30; i++)
            {
                AddGameObject<PlatformBuilder>().Transform.Position = new Vector2(i, 1);
            }

            Vector2 basePos = new Vector2(0, 0.5f);

            GameObject treasure = AddGameObject<TreasureBuilder>();
            treasure.GetComponent<Animator>().Animation = TreasureBuilder.deadAnimation;
            treasure.Transform.Bottom = basePos + Vector2Extension.Right * 7.5f;

            GameObject gun = AddGameObject<BigWeaponBuilder>();
            gun.Transform.Bottom = basePos;
            // Three NextFrame calls step the gun's animation three frames from where the builder
            // left it.
            gun.GetComponent<Animator>().NextFrame();
            gun.GetComponent<Animator>().NextFrame();
            gun.GetComponent<Animator>().NextFrame();

            GameObject boss = AddGameObject<BossBuilder>();
            boss.Transform.Bottom = basePos + Vector2Extension.Right * 5.5f;
            boss.GetComponent<SpriteRenderer>().SpriteEffects = SpriteEffects.FlipHorizontally;
            boss.AddComponent<AudioSource>();

            ShowSpeechBubble.BuildSpeechBubble(this, "boss", "ok_hand");

            float offsetX = 2.2f;
            // The employees stand right of the treasure, the first 2.2 past it and each next one
            // 0.5 to 0.75 further.
            for (int i = 0; i < 3; i++)
            {
                GameObject employee = AddGameObject<EmployeeBuilder>();
                employee.Transform.Bottom = treasure.Transform.Bottom + Vector2Extension.Right * offsetX;
                employee.GetComponent<SpriteRenderer>().SpriteEffects = SpriteEffects.FlipHorizontally;
                offsetX += Rng.NextFloat(0.5f, 0.75f);
            }

            player = AddGameObject<PlayerBuilder>();

            GameObject customCamera = AddGameObject<CustomCameraBuilder>();
            // The camera starts at the position of the object found by the name "treasure", with a
            // target height of 14.
            customCamera.Transform.Position = FindObjectByName("treasure", true).Transform.Position;
            customCamera.GetComponent<CameraBehaviour>().TargetHeight = 14f;
            // Show(false) followed by Hide(true) puts the fade in its shown state first, so the
            // hide starts from there.
            customCamera.GetComponent<FadeBehaviour>().Show(false);
            customCamera.GetComponent<FadeBehaviour>().Hide(true);
            customCamera.GetComponent<Camera>().SetActive();
        }

        public override void Start()
        {
            // The five-second countdown is set from the time Start runs, not from construction.
            sceneSwitchTime = Engine.TotalSeconds + sceneShowTime;
            FindObjectByName("boss", true).GetComponent<AudioSource>().Play(new AudioClip("Audio/Cinematics/boss_victory", 1f, false, false));
            base.Start();
        }

        private void FixPlayer()
        {
            Vector2 basePos = new Vector2(0, 0.5f);
            player.GetComponent<PlayerCinematic>().SetPlayerControls(false);
            player.Transform.Bottom = basePos + Vector2Extension.Right * 1f;
            // A new single-frame, non-looping Animation is created and assigned on every call.
            player.GetComponent<Animator>().Animation = new Animation
            {
                autoStart = true,
                fps = 1f,
                loop = false,
                sprite = "Sprites/Cinematics/Player/player_nothing",
                rectangles = Animation.GenerateHorizontalRectangles(378, 908, 1),
                startFrame = 0
            };
            player.GetComponent<Physics>().Enabled = false;
        }

        public override void Update(GameTime gameTime)
        {
            // The pose is reapplied every frame, keeping the player at x 1 with controls and
            // physics off, whatever PlayerBuilder set up.
            FixPlayer();
            if (Engine.TotalSeconds > sceneSwitchTime)
            {
                // Once the timer has passed, this runs on every Update until the scene is
                // replaced.
                SceneManager.LoadMainMenu();
            }
            base.Update(gameTime);
        }
    }
}
