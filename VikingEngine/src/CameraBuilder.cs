namespace VikingEngine
{
    /// <summary>
    /// An object named "camera" with a Camera.
    /// </summary>
    public class CameraBuilder : GameObjectBuilder
    {
        public CameraBuilder()
        {
            Name = "camera";
            AddComponent<Camera>();
        }
    }
}
