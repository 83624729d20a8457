/*
 * Credits screen with two columns of black text on either side of the top center, built once in
 * the constructor; SceneManager attaches the Back button on each visit.
 */
using Microsoft.Xna.Framework;
using VikingEngine;
using VikingEngine.UI;
using VikingEngine.UI.Elements;

namespace Game.Scenes {
    class CreditsMenu : Scene {
        public CreditsMenu() : base() {

            // A verbatim string, so the source file's line breaks become the text; Replace turns
            // Windows line endings into \n so the lines break the same whichever way the file was
            // saved.
            string textLeftColumn = @"Programming:
Sam Rowan
Kim Ashford
Jo Brennick

Graphics & Animation:
Kim Ashford
Jo Brennick

Level Design:
Kim Ashford
Jo Brennick

".Replace("\r\n","\n");
            
            string textRightColumn = @"Sound Design:
Sam Rowan

Voice acting:
Pat Everly
      -as The Intern and The Boss
Robin Castel
      -as The Treasure

Music:
Kevin MacLeod/Incompetech".Replace("\r\n","\n");

            // Both columns share the TopCenter anchor, 100 down, at -220 and +220, so they mirror
            // each other around the middle.
            UIText creditsTextLeftColumn = new UIText() {
                Text = textLeftColumn,
                Anchor = UIBase.UIAnchor.TopCenter,
                FontSize = 19,
                Color = Microsoft.Xna.Framework.Color.Black,
                Layer = UIBase.UILayer.Foundation,
                LocalPosition = new Vector2(-220,100)
            };
            AddUIElement(creditsTextLeftColumn);
            
            UIText creditsTextRightColumn = new UIText() {
                Text = textRightColumn,
                Anchor = UIBase.UIAnchor.TopCenter,
                FontSize = 19,
                Color = Microsoft.Xna.Framework.Color.Black,
                Layer = UIBase.UILayer.Foundation,
                LocalPosition = new Vector2(220,100)
            };
            AddUIElement(creditsTextRightColumn);
        }
    }
}
