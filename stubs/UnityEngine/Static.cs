// Stand-in for the Unity engine's Time, Debug, Application and Resources. Debug.Log prints to the
// console and keeps the line in Engine.Log; OpenURL and LoadLevel only log the URL or the scene,
// since there is no browser and scenes are not written. Prefabs, sounds and art are not written
// either: Resources.Load gives a blank placeholder named after the last part of its path; a prefab's
// placeholder is tagged with that name too, and is outside the scene until it is instantiated.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
            Engine.Log.Add(message.ToString());
        }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL " + url);
        }

        public static void LoadLevel(string name)
        {
            Debug.Log("Application.LoadLevel " + name);
        }
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            return Load<GameObject>(path);
        }

        public static T Load<T>(string path) where T : Object
        {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            if (typeof(T) == typeof(GameObject))
            {
                return (T)(Object)new GameObject(name, false) { tag = name };
            }
            T asset = (T)System.Activator.CreateInstance(typeof(T));
            asset.name = name;
            return asset;
        }
    }
}
