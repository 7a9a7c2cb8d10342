// Stand-in for the Unity engine's components: Component, Behaviour, MonoBehaviour (Invoke and
// coroutines run by Engine's frames), Transform and RectTransform, Camera, Animator, CanvasGroup and
// AudioSource. Nothing is rendered, animated or heard: each keeps the values it is given, and
// AudioSource logs what it plays.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Calls the method of that name after time seconds of game time.</summary>
        public void Invoke(string methodName, float time)
        {
            Engine.Schedule(this, null, methodName, time);
        }

        public void CancelInvoke()
        {
            Engine.Stop(this, true);
        }

        /// <summary>Runs the routine to its first yield now, and on in the frames after.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Schedule(this, routine, null, 0);
        }

        public void StopAllCoroutines()
        {
            Engine.Stop(this, false);
        }
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        private readonly List<Transform> children = new List<Transform>();

        public Vector3 position;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>The child of that name, active or not.</summary>
        public Transform FindChild(string name)
        {
            return children.FirstOrDefault(child => child.name == name);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }

    public class Camera : Behaviour
    {
        /// <summary>The camera of the object tagged "MainCamera".</summary>
        public static Camera main
        {
            get { return GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>(); }
        }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

        public float GetFloat(string name)
        {
            return floats.TryGetValue(name, out float value) ? value : 0f;
        }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public bool loop;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Debug.Log("AudioSource.Play " + clip.name + (mute ? " (muted)" : ""));
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }
}
