using Microsoft.Xna.Framework;
using VikingEngine;

namespace Game{
    /// <summary>
    /// The level camera, named "camera", with its follow behaviour and fade.
    /// </summary>
    class CustomCameraBuilder : GameObjectBuilder{
        public CustomCameraBuilder(){
            Name = "camera";
            AddComponent<Camera>().backgroundColor = new Color(237, 238, 241);
            AddComponent<CameraBehaviour>();
            AddComponent<FadeBehaviour>();
        }
    }
}
