/*
 * Owns the level list, every scene, and the music, sound and Back buttons shared by those scenes.
 * Setup must run before any loader: it numbers the levels, flags the first and last, sizes the
 * level array and builds the shared buttons, whose clicks flip the music and sound flags. The
 * main, credits, levels and victory scenes are built once and reused, while a level scene is built
 * anew on every load. The shared buttons are attached to whichever scene is loaded, and
 * LoadNextLevel walks the array in order and ends at the victory scene.
 */
using Game.Scenes;
using Game.Level;
using Microsoft.Xna.Framework;
using VikingEngine;
using VikingEngine.UI;
using VikingEngine.UI.Elements;

namespace Game {
    public static class SceneManager {
        /// <summary>
        /// Array order is play order; LevelNumber comes from the position, so the entry using
        /// "level_7" is level 5.
        /// </summary>
        private static LevelInfo[] levelInfo = new LevelInfo[] {
            new LevelInfo(name:"New Employee", textureName:"level_1"),
            new LevelInfo(name:"Pushing the Envelope", textureName:"level_2"),
            new LevelInfo(name:"Testing the Waters", textureName:"level_3"),
            new LevelInfo(name:"Human Resources", textureName:"level_4"),
            new LevelInfo(name:"Lay-off", textureName:"level_7"),
            new LevelInfo(name:"In the Loop", textureName:"level_5"),
            new LevelInfo(name:"Land and Expand", textureName:"level_10"),
            new LevelInfo(name:"Pull the Plug", textureName:"level_8"),
            new LevelInfo(name:"Circle Around", textureName:"level_9"),
            new LevelInfo(name:"Exit Strategy", textureName:"level_6"),
        };

        /// <summary>
        /// -1 means no level yet, so the first LoadNextLevel moves it to index 0.
        /// </summary>
        private static int lastLoadedGameLevelIndex = -1;

        private static Scene[] levels;
        private static Scene mainMenu;
        private static Scene creditsMenu;
        private static Scene levelsMenu;
        private static Scene victoryScene;

        private static CustomUIButton buttonToggleMusic;
        private static CustomUIButton buttonToggleSoundEffect;
        private static CustomUIButton buttonBack;

        private static bool playingMusic = true;
        private static bool playingSoundEffects = true;

        public static LevelInfo[] LevelsInfo => levelInfo;

        public static void Setup() {
            for(int i = 0; i < levelInfo.Length; i++) {
                levelInfo[i].LevelNumber = i+1;
            }
            // Only the last entry is marked last and only index 0 first; with a single level both
            // flags land on the same entry.
            levelInfo[levelInfo.Length-1].IsLastLevel = true;
            levelInfo[0].IsFirstLevel = true;

            levels = new Scene[LevelsInfo.Length];

            // UI
            buttonToggleMusic = new CustomUIButton() {
                    Text = "",
                    ImageName = "Sprites/UI/button_music_on",
                    
                    Anchor = UIBase.UIAnchor.BottomRight,
                    LocalPosition = new Vector2(-5,-5),
                    Size = new Vector2(80,80)
                };
            // CustomUIButton adds its click sound after this handler, so the sound plays after the
            // flag has flipped.
            buttonToggleMusic.OnClick = () => {
                playingMusic = !playingMusic;
                UpdateMusicVolume();
            };

            buttonToggleSoundEffect = new CustomUIButton() {
                    Text = "",
                    ImageName = "Sprites/UI/button_sound_on",
                    
                    Anchor = UIBase.UIAnchor.BottomRight,
                    LocalPosition = new Vector2(-95,-5),
                    Size = new Vector2(80,80)
                };
            buttonToggleSoundEffect.OnClick = () => {
                playingSoundEffects = !playingSoundEffects;
                UpdateSoundEffectsVolume();
            };

            buttonBack = new CustomUIButton() {
                    Text = "Back",
                    Anchor = UIBase.UIAnchor.TopLeft,
                    Size = new Vector2(100,50),
                    FontSize = 16,
                    LocalPosition = new Vector2(5,5)
            };
            buttonBack.OnClick = () => { LoadMainMenu(); };
        }

        public static void LoadSplashScreen() {
            Scene splashScene = new SplashScreen(() => LoadMainMenu());
            GameWorld.I.SetActiveScene(splashScene);
        }

        public static void LoadMainMenu() {
            // The buttons are attached only when the menu is first built, and later visits reuse
            // that scene.
            if(mainMenu == null) {
                mainMenu = new MainMenu();

                mainMenu.AddUIElement(buttonToggleMusic);
                mainMenu.AddUIElement(buttonToggleSoundEffect);
            }

            GameWorld.I.SetActiveScene(mainMenu);

            // Applies the current flags again, so the icons and the Jukebox pause state match them
            // after every return to the menu.
            UpdateMusicVolume();
            UpdateSoundEffectsVolume();
        }

        public static void LoadVictoryScene() {
            if(victoryScene == null) {
                victoryScene = new VictoryScene();
            }

            GameWorld.I.SetActiveScene(victoryScene);
        }

        public static void LoadCreditsMenu() {
            if(creditsMenu == null) {
                creditsMenu = new CreditsMenu();
            }

            creditsMenu.AddUIElement(buttonBack);

            GameWorld.I.SetActiveScene(creditsMenu);
        }

        public static void LoadLevelsMenu() {
            if(levelsMenu == null) {
                levelsMenu = new LevelsMenu();
            }

            levelsMenu.AddUIElement(buttonBack);

            GameWorld.I.SetActiveScene(levelsMenu);
        }

        public static void LoadLevel(int levelIndex) {
            // Stored first so LoadNextLevel continues from here: picking index 3 in the levels
            // menu makes the next level index 4.
            lastLoadedGameLevelIndex = levelIndex;

            // Always reload level
            levels[levelIndex] = new LevelScene(LevelsInfo[levelIndex]);

            // UI For all levels.
            levels[levelIndex].AddUIElement(buttonToggleMusic);
            levels[levelIndex].AddUIElement(buttonToggleSoundEffect);
            levels[levelIndex].AddUIElement(buttonBack);
            
            GameWorld.I.SetActiveScene(levels[levelIndex]);

            UpdateMusicVolume();
            UpdateSoundEffectsVolume();
        }

        public static void LoadNextLevel() {
            if(levelInfo == null) {
                return;
            }

            lastLoadedGameLevelIndex++;

            // With 10 levels, finishing index 9 raises the counter to 10, which fails this test
            // and leads to the victory scene.
            if(lastLoadedGameLevelIndex < levelInfo.Length) {
                LoadLevel(lastLoadedGameLevelIndex);
            } else {
                // Reset so a later LoadNextLevel starts again from the first level.
                lastLoadedGameLevelIndex = -1;
                LoadVictoryScene();
            }
        }

        private static void UpdateMusicVolume() {
            if(playingMusic) {
                // The icon names the new state, and the Jukebox pause flag also covers tracks that
                // start later.
                buttonToggleMusic.ImageName = "Sprites/UI/button_music_on";
                Jukebox.ResumeMusic();
            } else {
                buttonToggleMusic.ImageName = "Sprites/UI/button_music_off";
                Jukebox.PauseMusic();
            }
        }

        private static void UpdateSoundEffectsVolume() {
            if(playingSoundEffects) {
                buttonToggleSoundEffect.ImageName = "Sprites/UI/button_sound_on";
                AudioSource.GlobalMute = false;
            } else {
                buttonToggleSoundEffect.ImageName = "Sprites/UI/button_sound_off";
                // A static flag on AudioSource, so it applies to every source at once rather than
                // to one button.
                AudioSource.GlobalMute = true;
            }
        }
    }
}
