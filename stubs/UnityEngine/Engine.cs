// Stand-in for the Unity engine's player loop, input, time and scene loading, not the engine itself:
// the host (example/, and the tests through it) builds the scenes and runs the frames here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum KeyCode
    {
        Space,
        Escape
    }

    public static class Input
    {
        internal static HashSet<string> held = new HashSet<string>(), heldBefore = new HashSet<string>();
        internal static Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKeyDown(KeyCode key)
        {
            return GetButtonDown(key.ToString());
        }

        /// <summary>
        /// True only in the frame the name becomes held.
        /// </summary>
        public static bool GetButtonDown(string buttonName)
        {
            return held.Contains(buttonName) && !heldBefore.Contains(buttonName);
        }

        public static float GetAxisRaw(string axisName)
        {
            return axes.GetValueOrDefault(axisName);
        }
    }

    public static class Time
    {
        public static float deltaTime => 1f / 60f;

        public static int frameCount { get; internal set; }
    }

    public static class Application
    {
        public static void Quit()
        {
            Engine.quit = true;
        }
    }

    public static class Engine
    {
        /// <summary>
        /// The builders of the scenes the host knows, by name.
        /// </summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static string scene;
        public static bool quit;
        internal static string sceneToLoad;
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        /// <summary>
        /// Starts a run in the named scene, with nothing kept from before.
        /// </summary>
        public static void Run(string sceneName)
        {
            objects.Clear();
            touching.Clear();
            Input.held.Clear();
            sceneToLoad = null;
            quit = false;
            Time.frameCount = 0;
            Build(sceneName);
        }

        /// <summary>
        /// An object the host keeps out of the scene: it never starts, updates, collides or gets found.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            GameObject prefab = new GameObject(name);
            objects.Remove(prefab);
            return prefab;
        }

        /// <summary>
        /// Runs one frame with the given names held: keys, buttons, and axes as "Name=value".
        /// </summary>
        public static void Frame(params string[] held)
        {
            Input.heldBefore = Input.held;
            Input.held = new HashSet<string>(held.Where(name => !name.Contains('=')));
            Input.axes = held.Where(name => name.Contains('=')).Select(name => name.Split('='))
                .ToDictionary(axis => axis[0], axis => float.Parse(axis[1], CultureInfo.InvariantCulture));

            foreach (GameObject each in objects.Where(each => !each.started).ToList())
            {
                each.started = true;
                Send(each, "Start", null);
            }
            if (sceneToLoad != null)
            {
                objects.RemoveAll(each => !each.kept);
                touching.Clear();
                string sceneName = sceneToLoad;
                sceneToLoad = null;
                Build(sceneName);
            }
            Physics();
            foreach (GameObject each in objects.Where(each => each.started).ToList())
            {
                Send(each, "Update", null);
            }
            objects.RemoveAll(Gone);
            Time.frameCount++;
        }

        static void Build(string sceneName)
        {
            if (!scenes.TryGetValue(sceneName, out Action build))
            {
                throw new ArgumentException("No scene named " + sceneName);
            }
            scene = sceneName;
            build();
        }

        static bool Gone(GameObject each)
        {
            return each.destroyFrame <= Time.frameCount || (each.transform.parent != null && Gone(each.transform.parent.gameObject));
        }

        /// <summary>
        /// Every overlapping pair of boxes on different objects, not parent and child, where one of
        /// them or its parent has a body: triggers enter, then stay; solid boxes collide once.
        /// </summary>
        static void Physics()
        {
            List<BoxCollider2D> boxes = objects.Where(each => each.started).SelectMany(each => each.components.OfType<BoxCollider2D>()).ToList();
            HashSet<(BoxCollider2D, BoxCollider2D)> now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    if (!Touch(a, b))
                        continue;
                    now.Add((a, b));
                    bool first = !touching.Contains((a, b));
                    if (a.isTrigger || b.isTrigger)
                    {
                        Tell(a, first ? "OnTriggerEnter2D" : "OnTriggerStay2D", b);
                        Tell(b, first ? "OnTriggerEnter2D" : "OnTriggerStay2D", a);
                    }
                    else if (first)
                    {
                        Tell(a, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                        Tell(b, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
                    }
                }
            }
            touching = now;
        }

        static bool Touch(BoxCollider2D a, BoxCollider2D b)
        {
            Vector3 p = a.transform.position, q = b.transform.position;
            return a.gameObject != b.gameObject && a.transform.parent != b.transform && b.transform.parent != a.transform
                && (Body(a) || Body(b))
                && Math.Abs(p.x - q.x) * 2 < a.size.x + b.size.x && Math.Abs(p.y - q.y) * 2 < a.size.y + b.size.y;
        }

        static bool Body(Component box)
        {
            return box.GetComponent<Rigidbody2D>() != null || box.transform.parent?.GetComponent<Rigidbody2D>() != null;
        }

        /// <summary>
        /// A physics message goes to the scripts on the box's object and on its parent.
        /// </summary>
        static void Tell(Component box, string message, object other)
        {
            Send(box.gameObject, message, other);
            if (box.transform.parent != null)
                Send(box.transform.parent.gameObject, message, other);
        }

        /// <summary>
        /// Calls the named method, private or not, on every script of the object, as the engine does.
        /// </summary>
        static void Send(GameObject target, string message, object argument)
        {
            foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToList())
            {
                MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, argument == null ? null : new[] { argument }, null);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The load happens in the next frame, after that frame's Start calls.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.sceneToLoad = sceneName;
        }
    }
}
