namespace VikingEngine
{
    public abstract class Component
    {
        /// <summary>
        /// The object a component is being made for; read by the base constructor, so a
        /// component's own constructor can already use its object.
        /// </summary>
        internal static GameObject constructingFor;

        public GameObject gameObject { get; private set; }

        public bool Enabled { get; set; } = true;

        internal bool started;

        protected Component()
        {
            gameObject = constructingFor;
        }

        /// <summary>
        /// Returns the object's component of that type, adding one when there is none.
        /// </summary>
        public T AddRequiredComponent<T>() where T : Component, new()
        {
            return gameObject.GetComponent<T>() ?? gameObject.AddComponent<T>();
        }
    }
}
