// Stand-in for the Unity engine's UnityEngine.Object, the base of every engine object. Destroy takes
// an object out of the scene at once, and an object destroyed, or one whose GameObject is, equals
// null, as in the engine.
namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>Puts a copy of a placeholder prefab (Resources) in the scene.</summary>
        public static Object Instantiate(Object original)
        {
            GameObject prefab = (GameObject)original;
            Debug.Log("Instantiate " + prefab.name);
            return new GameObject(prefab.name) { tag = prefab.tag };
        }

        public static void Destroy(Object obj)
        {
            GameObject gameObject = obj as GameObject;
            if (gameObject != null)
            {
                gameObject.transform.parent = null;
                gameObject.Remove();
            }
        }

        /// <summary>Scenes are never unloaded here, so every object outlives a scene load.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject gameObject in GameObject.scene)
            {
                T component = gameObject.activeInHierarchy ? gameObject.GetComponent<T>() : null;
                if (component != null)
                {
                    return component;
                }
            }
            return null;
        }

        static bool IsNull(Object obj)
        {
            return obj is null || obj.destroyed || (obj is Component component && component.gameObject.destroyed);
        }

        public static implicit operator bool(Object obj)
        {
            return !IsNull(obj);
        }

        public static bool operator ==(Object a, Object b)
        {
            return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return base.Equals(other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
