// Stand-in for the Unity engine's GameObject: a named, tagged object of the one scene, with its
// transform and components. Find and FindWithTag look among the active objects, as the engine does.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;

        public string tag = "Untagged";

        /// <summary>As in the engine, typeof(RectTransform) among the components makes the transform a RectTransform.</summary>
        public GameObject(string name, params System.Type[] components) : this(name, true)
        {
            foreach (System.Type type in components)
            {
                if (type == typeof(RectTransform))
                {
                    this.components[0] = new RectTransform { gameObject = this };
                }
                else
                {
                    AddComponent(type);
                }
            }
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            if (inScene)
            {
                scene.Add(this);
            }
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>Awake runs at once; Start at the next frame (Engine).</summary>
        public Component AddComponent(System.Type type)
        {
            Component component = (Component)System.Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                Engine.Awake(behaviour);
            }
            return component;
        }

        public static GameObject Find(string name)
        {
            return scene.FirstOrDefault(gameObject => gameObject.name == name && gameObject.activeInHierarchy);
        }

        public static GameObject FindWithTag(string tag)
        {
            return scene.FirstOrDefault(gameObject => gameObject.tag == tag && gameObject.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindWithTag(tag);
        }

        /// <summary>Takes this object and its children out of the scene.</summary>
        internal void Remove()
        {
            destroyed = true;
            scene.Remove(this);
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.Remove();
            }
        }
    }
}
