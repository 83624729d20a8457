/*
 * Main menu with the title, New Game, a speedrun stopwatch with the best record beside it, Levels,
 * Credits and an exit button. The constructor builds the layout once. Start calls CutGame, turns
 * the game timer off, writes the saved record into recordText and asks the Jukebox for menu music.
 * Each button hands control to SceneManager or to the engine.
 */
using Microsoft.Xna.Framework;
using VikingEngine;
using VikingEngine.UI;
using VikingEngine.UI.Elements;

namespace Game.Scenes {
    class MainMenu : Scene {
        /// <summary>
        /// Kept as a field so Start can fill in the record after the layout is built.
        /// </summary>
        private UIText recordText;

        public MainMenu() : base() {
            UIText titleText = new UIText() {
                Text = "TREASURE HUNTERS, INC.",
                Anchor = UIBase.UIAnchor.Center,
                FontSize = 32,
                LocalPosition = new Vector2(0, -200)
            };
            AddUIElement(titleText);

            CustomUIButton buttonNewGame = new CustomUIButton(){
                Text = "New Game",
                Anchor = UIBase.UIAnchor.Center,
                LocalPosition = new Vector2(0, -100),
                OnClick = () => { 
                    // Index 0 is the first level, and loading it sets the index that LoadNextLevel
                    // continues from.
                    SceneManager.LoadLevel(0);
                }
            };
            AddUIElement(buttonNewGame);

            // Starts the whole-game timer and shows it before loading the first level; the levels
            // then follow in order through LoadNextLevel.
            CustomUIButton buttonSpeedrun = new CustomUIButton(){ Text="", ImageName="Sprites/UI/button_stopwatch", Anchor=UIBase.UIAnchor.Center, Size=new Vector2(80,80), LocalPosition=new Vector2(150, -100), OnClick=() => { SpeedrunTimerBehaviour.StartGame(); SpeedrunTimerBehaviour.SetGameTimer(true); SceneManager.LoadLevel(0); } };
            AddUIElement(buttonSpeedrun);

            recordText = new UIText() {
                Text = "", // Place holder
                Anchor = UIBase.UIAnchor.Center,
                FontSize = 30,
                LocalPosition = new Vector2(350, -100)
            };
            AddUIElement(recordText);

            CustomUIButton buttonLevels = new CustomUIButton(){
                Text = "Levels",
                Anchor = UIBase.UIAnchor.Center,
                LocalPosition = new Vector2(0, 0),
                OnClick = () => {
                    SceneManager.LoadLevelsMenu();
                }
            };
            AddUIElement(buttonLevels);

            CustomUIButton buttonCredits = new CustomUIButton(){
                Text = "Credits",
                Anchor = UIBase.UIAnchor.Center,
                LocalPosition = new Vector2(0, 100),
                OnClick = () => {
                    SceneManager.LoadCreditsMenu();
                }
            };
            AddUIElement(buttonCredits);

            CustomUIButton buttonExitGame = new CustomUIButton(){
                Text = "", ImageName = "Sprites/UI/button_exit",
                Anchor = UIBase.UIAnchor.BottomLeft,
                LocalPosition = new Vector2(5, -5),
                Size = new Vector2(80,80),
                OnClick = () => {
                    Engine.ExitGame();
                }
            };
            AddUIElement(buttonExitGame);
        }

        public override void Start()
        {
            SpeedrunTimerBehaviour.CutGame();
            SpeedrunTimerBehaviour.SetGameTimer(false);

            // NaN is the default for no saved record, and in that case the text is left as it is.
            var record = QuickSave.GetValue<float>("game_best_time", float.NaN);
            if(!float.IsNaN(record)) {
                recordText.Text = "Best: "+SpeedrunTimerBehaviour.SecondsToTimestamp(record);
            }

            // The Jukebox ignores a request for the track already playing, so coming back from the
            // credits or levels menu does not restart the menu music.
            Jukebox.PlayMenu();

            // Called after the menu's own setup.
            base.Start();
        }
    }
}
