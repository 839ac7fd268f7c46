// A stand-in for the Unity engine, written for this game: the scene, the frames, coroutines,
// triggers, input, the GUI labels and the prefabs. The host program drives it with the public calls
// of Engine, Input.Set, Resources.Register and GUI.Drawn; the scripts see only the engine's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        private static int frame;

        /// <summary>
        /// Every GameObject in the scene, inactive ones too.
        /// </summary>
        public static IEnumerable<GameObject> Objects { get { return objects; } }

        /// <summary>
        /// Empties the scene, the prefabs, the input and the labels.
        /// </summary>
        public static void Clear()
        {
            objects.Clear();
            coroutines.Clear();
            touching.Clear();
            Resources.prefabs.Clear();
            GUI.Drawn.Clear();
            Input.Set(new Dictionary<string, float>(), new string[0]);
            Input.NextFrame();
        }

        /// <summary>
        /// Sends a message, such as OnLevelWasLoaded, to every behaviour in the scene.
        /// </summary>
        public static void Broadcast(string message)
        {
            // A method that takes a parameter gets null here, which reflection passes as 0 to an
            // int parameter such as that of OnLevelWasLoaded(int level); Unity passes the loaded
            // scene's build index.
            foreach (MonoBehaviour behaviour in Behaviours())
                Call(behaviour, message, null);
        }

        /// <summary>
        /// Runs one frame: Start, Update, triggers, coroutines, LateUpdate, OnGUI.
        /// </summary>
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            frame++;
            Input.NextFrame();
            List<MonoBehaviour> behaviours = Behaviours();
            // Start is the only setup message sent before the first Update; Awake and OnEnable,
            // which Unity calls earlier, never reach the scripts in this stub.
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.enabled && !b.started).ToList())
            {
                behaviour.started = true;
                Call(behaviour, "Start", null);
            }
            Send(behaviours, "Update");
            // Triggers are checked here, after Update, for any pair of colliders; Unity reports
            // them from its physics step before Update, and only when one of the pair has a
            // Rigidbody.
            Triggers();
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                // What ran to a yield earlier in this frame goes on in the next.
                if (coroutine.frame == frame)
                    continue;
                if (coroutine.current is WaitForSeconds && (coroutine.waitLeft -= deltaTime) > 0)
                    continue;
                if (coroutine.current is Coroutine && !((Coroutine)coroutine.current).done)
                    continue;
                if (!coroutine.done)
                    Advance(coroutine);
            }
            Send(behaviours, "LateUpdate");
            GUI.Drawn.Clear();
            // OnGUI runs once a frame here; Unity may call it several times a frame, once for each
            // GUI event.
            Send(behaviours, "OnGUI");
        }

        internal static void Add(GameObject gameObject)
        {
            objects.Add(gameObject);
            gameObject.inScene = true;
        }

        internal static void Remove(GameObject gameObject)
        {
            objects.Remove(gameObject);
            gameObject.inScene = false;
            foreach (Coroutine coroutine in coroutines.Where(c => c.owner.gameObject == gameObject).ToList())
                Stop(coroutine);
            foreach (Transform child in gameObject.transform.children)
                Remove(child.gameObject);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, string name, object value)
        {
            Coroutine coroutine = new Coroutine { owner = owner, name = name };
            coroutine.routine = Call(owner, name, value) as IEnumerator;
            coroutines.Add(coroutine);
            Advance(coroutine);
            return coroutine;
        }

        /// <summary>
        /// Stops the owner's coroutines of that name, or all of them for a null name.
        /// </summary>
        internal static void StopCoroutines(MonoBehaviour owner, string name)
        {
            foreach (Coroutine coroutine in coroutines.Where(c => c.owner == owner && (name == null || c.name == name)).ToList())
                Stop(coroutine);
        }

        private static void Stop(Coroutine coroutine)
        {
            coroutine.done = true;
            coroutines.Remove(coroutine);
        }

        private static void Advance(Coroutine coroutine)
        {
            coroutine.frame = frame;
            try
            {
                if (coroutine.routine == null || !coroutine.routine.MoveNext())
                    coroutine.done = true;
                else
                {
                    coroutine.current = coroutine.routine.Current;
                    if (coroutine.current is WaitForSeconds)
                        coroutine.waitLeft = ((WaitForSeconds)coroutine.current).seconds;
                }
            }
            catch (Exception e)
            {
                Print(e);
                coroutine.done = true;
            }
            if (coroutine.done)
                Stop(coroutine);
        }

        /// <summary>
        /// OnTriggerEnter when two active colliders begin to overlap, OnTriggerExit when they part.
        /// </summary>
        private static void Triggers()
        {
            List<Collider> colliders = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).ToList();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    if (Vector3.Distance(colliders[i].transform.position, colliders[j].transform.position) < colliders[i].radius + colliders[j].radius)
                        now.Add((colliders[i], colliders[j]));
                }
            }
            foreach ((Collider a, Collider b) in now.Except(touching))
            {
                Send(a, "OnTriggerEnter", b);
                Send(b, "OnTriggerEnter", a);
            }
            foreach ((Collider a, Collider b) in touching.Except(now).Where(p => colliders.Contains(p.Item1) && colliders.Contains(p.Item2)))
            {
                Send(a, "OnTriggerExit", b);
                Send(b, "OnTriggerExit", a);
            }
            touching = now;
        }

        private static void Send(Collider to, string message, Collider other)
        {
            foreach (MonoBehaviour behaviour in to.gameObject.components.OfType<MonoBehaviour>().ToList())
                Call(behaviour, message, other);
        }

        private static void Send(List<MonoBehaviour> behaviours, string message)
        {
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.enabled && behaviour.gameObject.inScene && behaviour.gameObject.activeInHierarchy)
                    Call(behaviour, message, null);
            }
        }

        private static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }

        /// <summary>
        /// Calls a script's method by name, private ones too. What the script throws is printed.
        /// </summary>
        private static object Call(MonoBehaviour behaviour, string name, object value)
        {
            MethodInfo method = behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
                return null;
            try
            {
                return method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Print(e.InnerException);
                return null;
            }
        }

        private static void Print(Exception e)
        {
            Console.WriteLine(e.GetType().Name + ": " + e.Message);
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal string name;
        internal IEnumerator routine;
        internal object current;
        internal float waitLeft;
        internal int frame;
        internal bool done;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message)
        {}
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();

        /// <summary>
        /// Takes the prefab out of the scene and keeps it under that path.
        /// </summary>
        public static void Register(string path, GameObject prefab)
        {
            Engine.Remove(prefab);
            prefabs[path] = prefab;
        }

        public static Object Load(string path)
        {
            Object prefab;
            prefabs.TryGetValue(path, out prefab);
            return prefab;
        }
    }

    public static class Input
    {
        private static Dictionary<string, float> axes = new Dictionary<string, float>();
        private static HashSet<string> held = new HashSet<string>();
        private static HashSet<string> before = new HashSet<string>();
        private static HashSet<string> down = new HashSet<string>();
        private static HashSet<string> up = new HashSet<string>();

        /// <summary>
        /// Holds these axis values and buttons from the next frame on; the rest are let go.
        /// </summary>
        public static void Set(IDictionary<string, float> axisValues, IEnumerable<string> buttons)
        {
            axes = new Dictionary<string, float>(axisValues);
            held = new HashSet<string>(buttons);
        }

        internal static void NextFrame()
        {
            down = new HashSet<string>(held.Except(before));
            up = new HashSet<string>(before.Except(held));
            before = new HashSet<string>(held);
        }

        /// <summary>
        /// An axis name that was never set reads as 0 here, and an unset button reads as released;
        /// Unity throws an ArgumentException for names not set up in its input settings.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            float value;
            axes.TryGetValue(axisName, out value);
            return value;
        }

        public static bool GetButton(string buttonName) { return held.Contains(buttonName); }
        public static bool GetButtonDown(string buttonName) { return down.Contains(buttonName); }
        public static bool GetButtonUp(string buttonName) { return up.Contains(buttonName); }
    }

    public static class GUI
    {
        /// <summary>
        /// What the last frame drew: each label's text, or its texture's name.
        /// </summary>
        public static readonly List<string> Drawn = new List<string>();

        /// <summary>
        /// The label is only recorded, not drawn, and its position is ignored.
        /// </summary>
        public static void Label(Rect position, string text)
        {
            Drawn.Add(text);
        }

        public static void Label(Rect position, Texture image)
        {
            Drawn.Add(image.name);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// The width is fixed here; Unity gives the real width of the screen or window.
        /// </summary>
        public static int width { get { return 800; } }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
