/*
 * Runs cutscenes as lists of Keyframe steps, holding one list at a time with an index into it. Run
 * installs a list and an optional finish action and calls NextKeyframe, which starts keyframes in
 * order and advances each time it is called again. While a keyframe is current, Update either
 * updates it or ends it early. Start builds the letterbox bars and level name text, adds them to
 * the active scene and plays the opening. The static helpers reach the single instance through I,
 * so they need Start to have run.
 */
using System;
using System.Collections.Generic;
using Game.Director;
using Game.Level;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using VikingEngine;
using VikingEngine.UI.Elements;

namespace Game
{
    /// <summary>
    /// Plays the level's opening when it starts and its ending when the player reaches the gun,
    /// one keyframe after another; Escape or Enter skips the rest of the running one.
    /// </summary>
    class DirectorBehaviour : Component, IScriptable
    {
        /// <summary>
        /// Start sets this, and the last director to start replaces any earlier one.
        /// </summary>
        public static DirectorBehaviour I { get; private set; }

        public LevelInfo LevelInfo { get; set; }

        public UIText LevelNameText { get; private set; }

        private static Keys[] skipKeys = new Keys[] { Keys.Escape, Keys.Enter };

        private AudioSource audioSource;
        private UIImage topBar;
        private UIImage bottomBar;

        /// <summary>
        /// This list is empty with index 0 before Start, and the index equals Count once a cutscene
        /// has run out; Update does nothing in both cases.
        /// </summary>
        private List<Keyframe> keyframes = new List<Keyframe>();
        private int keyframeIndex;
        private Action onFinished;
        private bool skipping;
        /// <summary>
        /// This flag is true while a keyframe's Start is on the stack. A NextKeyframe call made
        /// from inside it then only marks keyframeEnded instead of recursing.
        /// </summary>
        private bool startingKeyframe;
        private bool keyframeEnded;
        private bool endingStarted;

        public static void ShowBlackbars()
        {
            I.topBar.Enabled = true;
            I.bottomBar.Enabled = true;
        }

        public static void HideBlackbars()
        {
            I.topBar.Enabled = false;
            I.bottomBar.Enabled = false;
        }

        public static void PlayAudio(AudioClip clip)
        {
            I.audioSource.Play(clip);
        }

        public static void StopAudio()
        {
            I.audioSource.Stop();
        }

        public void Start()
        {
            I = this;
            audioSource = AddRequiredComponent<AudioSource>();

            // Both bars start hidden. Update resizes them every frame to the full viewport width
            // and an eighth of its height.
            topBar = new UIImage() { ImageName = "Sprites/whitePixel", Color = Color.Black, Anchor = UIBase.UIAnchor.TopLeft, Enabled = false };
            bottomBar = new UIImage() { ImageName = "Sprites/whitePixel", Color = Color.Black, Anchor = UIBase.UIAnchor.BottomLeft, Enabled = false };
            // LevelInfo has to be assigned before Start runs, because its FullName is read here.
            LevelNameText = new UIText() {
                Text = LevelInfo.FullName,
                Anchor = UIBase.UIAnchor.TopCenter,
                LocalPosition = new Vector2(0, 20),
                FontSize = 40,
                Color = Color.White,
                Enabled = false
            };

            Scene scene = GameWorld.I.GetActiveScene();
            scene.AddUIElement(topBar);
            scene.AddUIElement(bottomBar);
            scene.AddUIElement(LevelNameText);

            Jukebox.PlayGame();

            // The opening locks controls and the timer first and releases them last. StartLevel is
            // its finish action, so a skipped opening still starts the timer.
            Run(new List<Keyframe> {
                new SetPlayerControls(false),
                new PauseTimer(true),
                new ToggleCameraWindow(false),
                new SetBlackbar(true),
                new ToggleLevelName(true),
                new SetFade(false, true, 2.5f),
                new MoveCamera("player", true, 2f, 10f),
                new SetBlackbar(false),
                new ToggleLevelName(false),
                new ToggleCameraWindow(true),
                new SetPlayerControls(true),
                new PauseTimer(false)
            }, SpeedrunTimerBehaviour.StartLevel);
        }

        /// <summary>
        /// Completes the level and plays the ending, which loads the next level; only the first
        /// call counts.
        /// </summary>
        public void RunEnding()
        {
            if (endingStarted)
            {
                return;
            }
            endingStarted = true;

            Run(new List<Keyframe> {
                new SetPlayerControls(false),
                new PauseTimer(true),
                new HideAllUI(true),
                new SetBlackbar(true),
                new ToggleCameraWindow(false),
                new MoveCamera("boss", true, 1.5f, 8f),
                new ShowSpeechBubble("fire", "boss", Vector2.Zero, SpriteEffects.None, 1.5f),
                new ProgressAnimation("gun", 0.2f),
                new ProgressAnimation("gun", 0.2f),
                new PlaySound("Audio/Cinematics/gun_shot"),
                new ProgressAnimation("gun", 0.2f),
                new ProjectileLifetime(0.5f),
                new SetGameObjectAnimation("treasure", TreasureBuilder.deadAnimation),
                new AddForce("treasure", new Vector2(6, -10), 0.5f, 1.5f),
                new SetGameObjectSpriteEffect("boss", SpriteEffects.FlipHorizontally),
                new SetGameObjectSprite("player", "Sprites/Cinematics/Player/player_nothing", 1f),
                new HideAllUI(false),
                new ToggleLevelName(false),
                new SetFade(true, true, 2.5f),
                new LoadNextLevel()
            }, null);

            // The timer and completion are recorded as soon as the ending begins, not when its
            // cutscene finishes.
            SpeedrunTimerBehaviour.EndLevel(LevelInfo);
            LevelInfo.IsCompleted = true;
            if (LevelInfo.IsLastLevel)
            {
                SpeedrunTimerBehaviour.EndGame();
            }
        }

        /// <summary>
        /// Ends the running keyframe and starts the next one, in skip mode while skipping. A
        /// keyframe that ends while it starts is followed once its start returns.
        /// </summary>
        public void NextKeyframe()
        {
            // The flag is marked first: if this call comes from inside a keyframe's Start, the
            // loop in the outer call sees it and advances once that Start returns.
            keyframeEnded = true;
            if (startingKeyframe)
            {
                return;
            }
            // Looping instead of recursing lets keyframes that end at once, as when skipping, run
            // back to back without deepening the stack. Example: Run sets index -1 and we move to
            // 0. Its Start calls back here and sets the flag, and the loop goes on to 1.
            while (keyframeEnded)
            {
                keyframeEnded = false;
                keyframeIndex++;
                if (keyframeIndex >= keyframes.Count)
                {
                    // Skip mode lasts for one cutscene only.
                    skipping = false;
                    // The action is cleared before it is invoked, so a finish action that calls
                    // Run keeps the new cutscene's own action.
                    Action finished = onFinished;
                    onFinished = null;
                    finished?.Invoke();
                    return;
                }
                startingKeyframe = true;
                keyframes[keyframeIndex].Start(this, skipping);
                startingKeyframe = false;
            }
        }

        public void Update()
        {
            topBar.Size = new Vector2(Engine.Viewport.Width, Engine.Viewport.Height / 8f);
            bottomBar.Size = topBar.Size;

            if (keyframeIndex >= keyframes.Count)
            {
                return;
            }
            // While a skip key is reported down, the current keyframe is ended early instead of
            // updated. Skipping stays set, so every keyframe started afterwards in this cutscene
            // starts in skip mode.
            if (Input.KeyDown(skipKeys))
            {
                skipping = true;
                keyframes[keyframeIndex].EndEarly();
            }
            else
            {
                keyframes[keyframeIndex].Update();
            }
        }

        public void Removed()
        {
        }

        private void Run(List<Keyframe> cutscene, Action finished)
        {
            keyframes = cutscene;
            // The index is -1 so the NextKeyframe call below moves to 0 and starts the first
            // keyframe. An empty list runs the finish action at once.
            keyframeIndex = -1;
            onFinished = finished;
            skipping = false;
            NextKeyframe();
        }
    }
}
