/*
 * Level picker that shows the levels six to a page in a two-column, three-row grid, with Previous
 * and Next buttons. RemakeButtons removes every button made through MakeButton and builds the
 * current page again. It runs when the scene is built, on each Start and on every page change, so
 * lock states and best times stay current. A level is open if it is the first one or the level
 * before it is completed.
 */
using System.Collections.Generic;

using Game.Level;
using Microsoft.Xna.Framework;
using VikingEngine;
using VikingEngine.UI;
using VikingEngine.UI.Elements;

namespace Game.Scenes {
    class LevelsMenu : Scene {
        private int columnCount = 2;
        private int rowCount = 3;

        /// <summary>
        /// Holds every button MakeButton creates, the page buttons included, so one rebuild clears
        /// them all.
        /// </summary>
        private List<UIButton> buttons = new List<UIButton>();

        private int page = 0;

        public LevelsMenu() : base() {
            RemakeButtons();
        }

        public override void Start()
        {
            RemakeButtons();
        }

        private void RemakeButtons() {
            // Rounds up: 10 levels over 6 per page give 1.67, so there are 2 pages.
            int pageCount = (int)Mathf.Ceiling((float)SceneManager.LevelsInfo.Length / (columnCount * rowCount));

            // Remove the old buttons
            foreach (UIButton button in buttons) {
                RemoveUIElement(button);
            }
            buttons.Clear();

            LevelInfo lastLevel = null;

            // Starts negative to skip earlier pages: on page 1 it starts at -6, and the six
            // skipped levels still set lastLevel, so the first level shown is locked or open based
            // on the level before it.
            int index = -(page * columnCount * rowCount);
            foreach (LevelInfo levelInfo in SceneManager.LevelsInfo) {
                if(index < 0) {
                    index++;
                    lastLevel = levelInfo;
                    continue;
                }

                CustomUIButton button = MakeButton();

                // Index 3 gives column 1, row 1.
                float x = index % columnCount;
                float y = Mathf.Floor((float)index / columnCount);

                // Centers the grid: rows start at -(80*3)/2 = -120, so row 1 sits at -120+80+40 =
                // 0; columns start at -300, so column 1 sits at -300+300+150 = 150.
                float anchorY = -(button.Size.Y * rowCount)/2;
                float posY = anchorY + y * button.Size.Y + (button.Size.Y * 0.5f);

                float anchorX = -(button.Size.X * columnCount)/2;
                float posX = anchorX + x * button.Size.X + (button.Size.X * 0.5f);

                button.LocalPosition = new Vector2(posX, posY);

                if(levelInfo.IsFirstLevel || lastLevel == null || lastLevel.IsCompleted)
                {
                    button.Text = levelInfo.FullName + "\n(Best: "+SpeedrunTimerBehaviour.SecondsToTimestamp(levelInfo.BestTime)+")";
                    // The foreach variable is new for each pass, so each button loads its own
                    // level; LevelNumber-1 turns the number back into an array index.
                    button.OnClick = () => SceneManager.LoadLevel(levelInfo.LevelNumber-1);
                }
                else
                {
                    button.Text = "[LOCKED]";
                    // A locked button gets no OnClick, and turning the sound off also mutes its
                    // hover sound.
                    button.UsePlaySound = false;
                }

                lastLevel = levelInfo;

                index++;
                // Stops once the page holds rows times columns buttons, here 6.
                if (index >= rowCount*columnCount) {
                    break;
                }
            }

            // Previous page
            if(page > 0) {
                CustomUIButton buttonPrevious = MakeButton();

                buttonPrevious.Anchor = UIBase.UIAnchor.BottomLeft;
                buttonPrevious.LocalPosition = new Vector2(10, -10);

                // The page buttons sit in the bottom corners, and a click rebuilds the page in
                // place.
                buttonPrevious.OnClick = () => {  
                    page--;
                    RemakeButtons();
                };

                buttonPrevious.Text = "Previous";
            }

            // Next page
            if(page < pageCount -1) {
                CustomUIButton buttonNext = MakeButton();

                buttonNext.Anchor = UIBase.UIAnchor.BottomRight;
                buttonNext.LocalPosition = new Vector2(-10, -10);

                buttonNext.OnClick = () => {  
                    page++;
                    RemakeButtons();
                };
                
                buttonNext.Text = "Next";
            }
        }

        private CustomUIButton MakeButton() {
            int buttonWidth = 300;
            int buttonHeight = 80;

            CustomUIButton button = new CustomUIButton(){ ImageName = "Sprites/UI/button_long", FontSize = 16 };
            button.Size = new Vector2(buttonWidth, buttonHeight);

            buttons.Add(button);
            AddUIElement(button);

            return button;
        }
    }
}
