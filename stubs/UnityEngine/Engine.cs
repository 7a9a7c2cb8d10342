// The host's part of the Unity engine, for the example and the tests to drive: the one scene, its
// frames (each advances Time, runs the Starts due, then the Invokes due, then steps the coroutines,
// WaitForSeconds honoured) and the record of what was logged. Scenes are not loaded or unloaded.
// A destroyed object's Invokes and coroutines go on; only CancelInvoke and StopAllCoroutines end them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The game time of one frame, at timeScale 1.</summary>
        public const float frameTime = 0.05f;

        /// <summary>Every line that Debug.Log printed since Reset.</summary>
        public static readonly List<string> Log = new List<string>();

        private class Scheduled
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public string method;
            public float due;
            public int frame;
        }

        private static readonly List<MonoBehaviour> starting = new List<MonoBehaviour>();
        private static readonly List<Scheduled> scheduled = new List<Scheduled>();
        private static int frame;

        /// <summary>The coroutines that have not ended.</summary>
        public static int Running
        {
            get { return scheduled.Count(s => s.routine != null); }
        }

        /// <summary>A new, empty scene at time 0.</summary>
        public static void Reset()
        {
            foreach (GameObject gameObject in GameObject.scene)
            {
                gameObject.destroyed = true;
            }
            GameObject.scene.Clear();
            starting.Clear();
            scheduled.Clear();
            Log.Clear();
            frame = 0;
            Time.time = 0;
            Time.timeScale = 1;
        }

        /// <summary>Runs the frames of that many seconds of real time.</summary>
        public static void Run(float seconds)
        {
            for (float passed = 0; passed < seconds; passed += frameTime)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            frame++;
            Time.deltaTime = frameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour behaviour in starting.ToList())
            {
                if (behaviour == null)
                {
                    starting.Remove(behaviour);
                }
                else if (behaviour.gameObject.activeInHierarchy)
                {
                    starting.Remove(behaviour);
                    if (Call(behaviour, "Start") is IEnumerator routine)
                    {
                        behaviour.StartCoroutine(routine);
                    }
                }
            }
            foreach (Scheduled due in scheduled.OrderBy(s => s.due).ToList())
            {
                if (due.frame < frame && due.due <= Time.time && scheduled.Contains(due))
                {
                    Step(due);
                }
            }
        }

        internal static void Awake(MonoBehaviour behaviour)
        {
            Call(behaviour, "Awake");
            starting.Add(behaviour);
        }

        internal static void Schedule(MonoBehaviour owner, IEnumerator routine, string method, float delay)
        {
            Scheduled item = new Scheduled { owner = owner, routine = routine, method = method, due = Time.time + delay, frame = frame };
            scheduled.Add(item);
            if (routine != null)
            {
                Step(item);
            }
        }

        internal static void Stop(MonoBehaviour owner, bool invokes)
        {
            scheduled.RemoveAll(s => ReferenceEquals(s.owner, owner) && (s.method != null) == invokes);
        }

        private static void Step(Scheduled item)
        {
            if (item.method != null)
            {
                scheduled.Remove(item);
                Call(item.owner, item.method);
            }
            else if (item.routine.MoveNext())
            {
                item.frame = frame;
                item.due = Time.time + (item.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
            }
            else
            {
                scheduled.Remove(item);
            }
        }

        private static object Call(MonoBehaviour behaviour, string method)
        {
            MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                return info?.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}
