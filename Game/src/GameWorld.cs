using Microsoft.Xna.Framework;


using VikingEngine;
using VikingEngine.UI;
using VikingEngine.UI.Elements;

namespace Game{
    public class GameWorld : VikingGame{
        public static GameWorld I { get; private set; }

        public override void Start(){
            I = this;

            // Set the window title of the game
            Engine.GameWindow.Title = "Treasure Hunters, Inc. v1.1";
            
            // Gravity of 25 units per second squared pointing down.
            Physics.Gravity = Vector2Extension.Down * 25;

            // Set the UI font
            UIText.DefaultFont = "Font/superwebcomicbros";

            // Initialize game scenes and objects
            SceneManager.Setup();

            // First scene to load
            SceneManager.LoadSplashScreen();
        } 
        public override void Update(){}
        public override void Close(){}
    }
}
