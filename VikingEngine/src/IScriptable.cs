namespace VikingEngine
{
    /// <summary>
    /// A component the scene drives: Start once before its first update, Update every frame
    /// while enabled, Removed when its object leaves the scene.
    /// </summary>
    public interface IScriptable
    {
        void Start();
        void Update();
        void Removed();
    }
}
