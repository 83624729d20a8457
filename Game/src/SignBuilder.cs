using VikingEngine;

namespace Game{
    /// <summary>
    /// A sign; LevelLoader picks its picture by the red value of its pixel.
    /// </summary>
    class SignBuilder : GameObjectBuilder{
        public static string[] SignSprites = new string[] {
            "Sprites/Game/Signs/sign_0",
            "Sprites/Game/Signs/sign_1",
            "Sprites/Game/Signs/sign_2"
        };

        public SignBuilder(){
            AddSprite(SignSprites[0], (int)GameObjectLayers.Background);
        }
    }
}
