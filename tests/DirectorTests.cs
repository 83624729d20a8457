/*
 * Drives whole levels through the scene manager with simulated keys and mouse clicks, then checks
 * what the director, speedrun timer and save file hold afterwards. Two helpers share the common
 * steps: one loads a level and presses Enter to skip its opening, the other moves the player onto
 * the gun and presses Escape to skip the ending. Progress is read from static level info and
 * QuickSave, so the tests reset the fields they assert on before starting.
 */
using System.Linq;
using Game.Level;
using Game.Scenes;
using Microsoft.Xna.Framework.Input;
using VikingEngine;
using VikingEngine.UI.Elements;
using Xunit;

namespace Game.Tests
{
    public class DirectorTests
    {
        /// <summary>
        /// Read anew on each use, so it follows scene switches made between frames.
        /// </summary>
        private static Scene Active => GameWorld.I.GetActiveScene();

        private static void StartLevelAndSkipOpening(int levelIndex)
        {
            // The two frames give the requested scene time to become active before Enter is held
            // for one frame.
            TestEngine.Run(() => SceneManager.LoadLevel(levelIndex));
            TestEngine.Frames(2);
            TestEngine.Hold(1, Keys.Enter);
            TestEngine.Frames(1);
        }

        private static void TouchGunAndSkipEnding()
        {
            TestEngine.Run(() => Active.FindObjectByName("player").Transform.Position = Active.FindObjectByName("gun").Transform.Position);
            TestEngine.Frames(2);
            TestEngine.Hold(1, Keys.Escape);
        }

        [Fact]
        public void SkippingTheOpeningLeavesThePlayerInControlWithTheTimerRunning()
        {
            LevelInfo level = SceneManager.LevelsInfo[0];
            // EndLevel writes the elapsed time into BestTime, and starting from NaN keeps a value
            // left by an earlier test from passing the range check.
            level.BestTime = float.NaN;
            StartLevelAndSkipOpening(0);
            GameObject player = Active.FindObjectByName("player");
            float startX = player.Transform.Position.X;
            TestEngine.Hold(30, Keys.Right);
            Assert.True(player.Transform.Position.X > startX + 1);
            TestEngine.Run(() => SpeedrunTimerBehaviour.EndLevel(level));
            Assert.InRange(level.BestTime, 0.3f, 1.5f);
        }

        [Fact]
        public void TouchingTheGunCompletesTheLevelSavesItsBestTimeAndLoadsTheNext()
        {
            LevelInfo level = SceneManager.LevelsInfo[0];
            level.IsCompleted = false;
            level.BestTime = float.NaN;
            StartLevelAndSkipOpening(0);
            Scene levelScene = Active;
            TouchGunAndSkipEnding();
            Assert.True(level.IsCompleted);
            // The time for LevelsInfo[0] is checked under the key best_time_1.
            Assert.False(float.IsNaN(QuickSave.GetValue("best_time_1", float.NaN)));
            Assert.True(TestEngine.FramesUntil(() => Active != levelScene, 5));
            Assert.IsType<LevelScene>(Active);
            Assert.Same(SceneManager.LevelsInfo[1], TestEngine.Run(() => DirectorBehaviour.I.LevelInfo));
        }

        [Fact]
        public void TheLastLevelsEndingShowsTheVictorySceneAndASpeedrunSavesTheGameBestTime()
        {
            TestEngine.Run(() => SceneManager.LoadMainMenu());
            TestEngine.Frames(2);
            // Clicking (790, 260) on the main menu must lead to a level scene before the last
            // level is loaded.
            MenuTests.Click(790, 260);
            Assert.IsType<LevelScene>(Active);
            StartLevelAndSkipOpening(SceneManager.LevelsInfo.Length - 1);
            TouchGunAndSkipEnding();
            Assert.True(TestEngine.FramesUntil(() => Active is VictoryScene, 5));
            Assert.True(TestEngine.FramesUntil(() => Active is MainMenu, 400));
            float best = QuickSave.GetValue("game_best_time", float.NaN);
            Assert.False(float.IsNaN(best));
            // Searches UIElements and UIElementsToAdd together, so the text is found whether or
            // not it has joined the scene yet. It must match the saved game best time as formatted
            // by SecondsToTimestamp.
            Assert.Contains(Active.UIElements.Concat(Active.UIElementsToAdd), element => element is UIText text && text.Text == "Best: " + SpeedrunTimerBehaviour.SecondsToTimestamp(best));
        }
    }
}
