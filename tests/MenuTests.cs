/*
 * Drives the main menu and the levels menu with simulated mouse clicks at fixed window
 * coordinates, and reads the buttons of the active scene to check their icons and text. It checks
 * that the music and sound buttons swap icons and pause the jukebox or set the global mute. It
 * also checks that a level shows as locked until the level before it is completed.
 */
using System.Linq;
using Game.Scenes;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using VikingEngine;
using Xunit;

namespace Game.Tests
{
    public class MenuTests
    {
        /// <summary>
        /// Holds the left button for one frame at the point, then releases it there for two frames.
        /// The director tests use it too.
        /// </summary>
        internal static void Click(int x, int y)
        {
            TestEngine.Mouse = new MouseState(x, y, 0, ButtonState.Pressed, ButtonState.Released, ButtonState.Released, ButtonState.Released, ButtonState.Released);
            TestEngine.Frames(1);
            TestEngine.Mouse = new MouseState(x, y, 0, ButtonState.Released, ButtonState.Released, ButtonState.Released, ButtonState.Released, ButtonState.Released);
            TestEngine.Frames(2);
        }

        /// <summary>
        /// With no image name every CustomUIButton is returned; otherwise only those showing that
        /// image.
        /// </summary>
        private static CustomUIButton[] Buttons(string imageName = null)
        {
            return TestEngine.Run(() => GameWorld.I.GetActiveScene().UIElements.OfType<CustomUIButton>().Where(button => imageName == null || button.ImageName == imageName).ToArray());
        }

        [Fact]
        public void TheMusicAndSoundButtonsSwapTheirIconsAndPauseOrMute()
        {
            TestEngine.Run(() => SceneManager.LoadMainMenu());
            TestEngine.Frames(2);
            // The jukebox's source is a non-public static property, so it is read by reflection.
            AudioSource music = TestEngine.Run(() => (AudioSource)typeof(Jukebox).GetProperty("AudioSource", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null));
            Assert.True(music.IsPlaying);

            // The music button at (1235, 675) and the sound button at (1145, 675) each switch back
            // on a second click.
            Click(1235, 675);
            Assert.Contains(Buttons(), button => button.ImageName == "Sprites/UI/button_music_off");
            Assert.False(music.IsPlaying);
            Click(1235, 675);
            Assert.Contains(Buttons(), button => button.ImageName == "Sprites/UI/button_music_on");
            Assert.True(music.IsPlaying);

            Click(1145, 675);
            Assert.Contains(Buttons(), button => button.ImageName == "Sprites/UI/button_sound_off");
            Assert.True(AudioSource.GlobalMute);
            Click(1145, 675);
            Assert.Contains(Buttons(), button => button.ImageName == "Sprites/UI/button_sound_on");
            Assert.False(AudioSource.GlobalMute);
        }

        [Fact]
        public void TheLevelsMenuShowsALevelLockedUntilTheOneBeforeIsCompleted()
        {
            SceneManager.LevelsInfo[0].IsCompleted = false;
            TestEngine.Run(() => SceneManager.LoadMainMenu());
            TestEngine.Frames(2);
            Click(640, 360);
            Assert.IsType<LevelsMenu>(TestEngine.Run(() => GameWorld.I.GetActiveScene()));
            // Index 1 is the second long button, the one that names level 2 once it is unlocked.
            Assert.Equal("[LOCKED]", Buttons("Sprites/UI/button_long")[1].Text);

            SceneManager.LevelsInfo[0].IsCompleted = true;
            // Clicking (55, 30) and then (640, 360) again, the point that opened the levels menu,
            // comes back to it after the flag has changed.
            Click(55, 30);
            Click(640, 360);
            Assert.StartsWith("2 - Pushing the Envelope", Buttons("Sprites/UI/button_long")[1].Text);
        }
    }
}
