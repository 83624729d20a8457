using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using VikingEngine.UI.Elements;

namespace VikingEngine
{
    /// <summary>
    /// Holds game objects and UI elements. What is added joins at the start of the next update:
    /// all pending objects join before any of their components start.
    /// </summary>
    public class Scene
    {
        private List<GameObject> gameObjects = new List<GameObject>();
        private List<GameObject> gameObjectsToAdd = new List<GameObject>();

        public List<UIBase> UIElements { get; } = new List<UIBase>();
        public List<UIBase> UIElementsToAdd { get; } = new List<UIBase>();

        public T AddGameObject<T>() where T : GameObject, new()
        {
            T gameObject = new T();
            AddGameObject(gameObject);
            return gameObject;
        }

        public void AddGameObject(GameObject gameObject)
        {
            gameObjectsToAdd.Add(gameObject);
        }

        public void RemoveGameObject(GameObject gameObject)
        {
            if (gameObjectsToAdd.Remove(gameObject) || gameObjects.Remove(gameObject))
            {
                foreach (IScriptable scriptable in gameObject.components.OfType<IScriptable>())
                {
                    scriptable.Removed();
                }
            }
        }

        /// <summary>
        /// With includePending, objects added since the last update are searched too.
        /// </summary>
        public GameObject FindObjectByName(string name, bool includePending = false)
        {
            return (includePending ? CombineGameObjectLists() : gameObjects).FirstOrDefault(go => go.Name == name);
        }

        public List<GameObject> CombineGameObjectLists()
        {
            return gameObjects.Concat(gameObjectsToAdd).ToList();
        }

        /// <summary>
        /// An element already in the scene is not added again.
        /// </summary>
        public void AddUIElement(UIBase element)
        {
            if (!UIElements.Contains(element) && !UIElementsToAdd.Contains(element))
            {
                UIElementsToAdd.Add(element);
            }
        }

        public void RemoveUIElement(UIBase element)
        {
            UIElements.Remove(element);
            UIElementsToAdd.Remove(element);
        }

        /// <summary>
        /// Runs each time the scene becomes active.
        /// </summary>
        public virtual void Start()
        {
        }

        public virtual void Update(GameTime gameTime)
        {
            gameObjects.AddRange(gameObjectsToAdd);
            gameObjectsToAdd.Clear();
            UIElements.AddRange(UIElementsToAdd);
            UIElementsToAdd.Clear();

            List<GameObject> current = gameObjects.ToList();
            foreach (GameObject gameObject in current)
            {
                foreach (Component component in gameObject.components.ToList().Where(c => !c.started))
                {
                    component.started = true;
                    (component as IScriptable)?.Start();
                }
            }
            foreach (GameObject gameObject in current)
            {
                foreach (Component component in gameObject.components.ToList())
                {
                    if (component.Enabled && component.started && component is IScriptable scriptable)
                    {
                        scriptable.Update();
                    }
                }
            }

            foreach (UIBase element in UIElements.ToList())
            {
                element.Update();
            }
        }
    }
}
