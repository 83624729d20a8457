using System.Collections.Generic;

namespace VikingEngine
{
    public class GameObject
    {
        public string Name { get; set; }

        public Transform Transform { get; }

        internal List<Component> components = new List<Component>();

        private HashSet<string> tags = new HashSet<string>();

        public GameObject()
        {
            Transform = new Transform(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            GameObject previous = Component.constructingFor;
            Component.constructingFor = this;
            T component = new T();
            Component.constructingFor = previous;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }

        public void AddTag(string tag)
        {
            tags.Add(tag);
        }

        public bool HasTag(string tag)
        {
            return tags.Contains(tag);
        }
    }
}
