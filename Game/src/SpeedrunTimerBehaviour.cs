/*
 * Keeps a per-level time and a whole-run time in static fields, so they carry over between scenes
 * and every instance shares them. The four text elements are built once by the static constructor,
 * start hidden, and are added to the current scene by each instance's Start. Other code drives the
 * timers through the static methods. StartGame and StartLevel reset them, and SetPause freezes
 * both. EndLevel and EndGame compare against best times saved with QuickSave and update the "Best"
 * texts, and CutGame stops the run timer. Update advances the timers while unpaused and decides
 * which texts show.
 */
using Game.Level;
using Microsoft.Xna.Framework;
using VikingEngine;
using VikingEngine.UI.Elements;

namespace Game
{
    class SpeedrunTimerBehaviour : Component, IScriptable
    {
        /// <summary>
        /// The run timer advances and its text shows only while this is set; the level timer runs
        /// regardless.
        /// </summary>
        static bool gameTimerActive = false;
        static float gameTimer = 0;
        static float levelTimer = 0;

        static bool timerPaused = false;

        static UIText gameTimerUI;
        static UIText bestGameTimerUI;

        static UIText levelTimerUI;
        static UIText bestLevelTimerUI;

        public static void SetPause(bool value)
        {
            timerPaused = value;
        }

        public static void SetGameTimer(bool value)
        {
            gameTimerActive = value;
        }

        public static void StartGame()
        {
            gameTimerActive = true;
            gameTimer = 0;
        }

        public static void StartLevel()
        {
            levelTimer = 0;
        }

        public static void EndLevel(LevelInfo level)
        {
            // best-time check
            if (levelTimer < level.BestTime || float.IsNaN(level.BestTime))
            {
                QuickSave.SetValue("best_time_" + level.LevelNumber, levelTimer);
                level.BestTime = levelTimer;
            }

            // Set whether or not the record improved, so the label always shows the current best.
            bestLevelTimerUI.Text = "Best: " + SecondsToTimestamp(level.BestTime);
        }

        public static void EndGame()
        {
            // Runs without an active run timer, such as after CutGame, are not recorded.
            if (!gameTimerActive) return;

            // With float.MaxValue as the fallback, any first finished run becomes the record.
            float gameBestTime = QuickSave.GetValue("game_best_time", float.MaxValue);

            if (gameTimer < gameBestTime)
            {
                QuickSave.SetValue("game_best_time", gameTimer);
                gameBestTime = gameTimer;
            }

            bestGameTimerUI.Text = "Best: " + SecondsToTimestamp(gameBestTime);
        }

        public static void CutGame()
        {
            gameTimerActive = false;
            gameTimer = 0;
        }

        public static void SetColor(Color color)
        {
            levelTimerUI.Color = color;
            gameTimerUI.Color = color;
            bestLevelTimerUI.Color = color;
            bestGameTimerUI.Color = color;
        }

        /// <summary>
        /// Example: 75.25 s gives 1 minute, 15 seconds and 25 centiseconds, formatted "01 : 15
        /// ,25"; a NaN time shows as "-".
        /// </summary>
        public static string SecondsToTimestamp(float time)
        {
            if (float.IsNaN(time))
                return "-";

            int minutes = (int)Mathf.Floor(time / 60.0f);
            int seconds = (int)(time % 60);
            int centiseconds = (int)((time - (int)time) * 100.0f);

            return PadNumber(minutes, 2) + " : " + PadNumber(seconds, 2) + " ," + PadNumber(centiseconds, 2);
        }

        static string PadNumber(int num, int length)
        {
            string result = num.ToString();
            // Left-pads with zeros up to the given length; longer numbers are left as they are, so
            // 125 prints as "125".
            while (result.Length < length)
                result = "0" + result;

            return result;
        }

        public void Removed()
        {
        }

        public void Start()
        {
            GameWorld.I.GetActiveScene().AddUIElement(gameTimerUI);
            GameWorld.I.GetActiveScene().AddUIElement(bestGameTimerUI);
            GameWorld.I.GetActiveScene().AddUIElement(levelTimerUI);
            GameWorld.I.GetActiveScene().AddUIElement(bestLevelTimerUI);
        }

        public void Update()
        {
            // update visibility :)
            levelTimerUI.Enabled = (timerPaused || gameTimerActive) && levelTimer > 0;
            bestLevelTimerUI.Enabled = timerPaused && levelTimer > 0;
            bestGameTimerUI.Enabled = timerPaused && gameTimerActive && levelTimer > 0;
            gameTimerUI.Enabled = gameTimerActive;

            // update timers and texts
            if (!timerPaused)
            {
                levelTimer += Engine.DeltaTime;
                levelTimerUI.Text = "Level: " + SecondsToTimestamp(levelTimer);

                if (gameTimerActive)
                {
                    gameTimer += Engine.DeltaTime;
                    gameTimerUI.Text = "Game: " + SecondsToTimestamp(gameTimer);
                }
            }
        }

        /// <summary>
        /// The static constructor runs once before the class is first used, so the texts exist
        /// before SetColor, EndLevel or any Start touches them; the game and level lines sit at y
        /// -10 and -30, with their best texts beside them at x 250.
        /// </summary>
        static SpeedrunTimerBehaviour()
        {
            // create UIs
            gameTimerUI = new UIText()
            {
                Anchor = UIBase.UIAnchor.TOP_LEFT,
                LocalPosition = new Vector2(10, -10),
                Enabled = false,
                Text = "",
                FontSize = 18,
                Layer = UIBase.UILayer.UIMenu
            };

            bestGameTimerUI = new UIText()
            {
                Anchor = UIBase.UIAnchor.TOP_LEFT,
                LocalPosition = new Vector2(250, -10),
                Enabled = false,
                Text = "",
                FontSize = 18,
                Layer = UIBase.UILayer.UIMenu
            };

            levelTimerUI = new UIText()
            {
                Anchor = UIBase.UIAnchor.TOP_LEFT,
                LocalPosition = new Vector2(10, -30),
                Enabled = false,
                Text = "",
                FontSize = 18,
                Layer = UIBase.UILayer.UIMenu
            };

            bestLevelTimerUI = new UIText()
            {
                Anchor = UIBase.UIAnchor.TOP_LEFT,
                LocalPosition = new Vector2(250, -30),
                Enabled = false,
                Text = "",
                FontSize = 18,
                Layer = UIBase.UILayer.UIMenu
            };
        }
    }
}
