// Stand-in for the Unity engine, not the engine itself: the objects, components and object services
// that the game's scripts call, doing the plain work those calls rely on.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Puts a copy of the prefab (same name, tag, components with their field values) into the
        /// running scene. Its Start runs in the next frame, never in here.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag };
            copy.components.Clear();
            foreach (Component component in original.components)
            {
                Component each = component.Copy();
                each.gameObject = copy;
                copy.components.Add(each);
            }
            copy.transform = copy.GetComponent<Transform>();
            return copy;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Instantiate(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>
        /// Removes the object at the end of this frame, or after the given seconds of game time. The
        /// scripts only ever remove whole objects.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            GameObject target = (GameObject)obj;
            int frame = Time.frameCount + (int)Math.Round(t / Time.deltaTime);
            target.destroyFrame = Math.Min(target.destroyFrame ?? frame, frame);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }

        /// <summary>
        /// Finds only objects in the running scene, never prefabs.
        /// </summary>
        public static T FindObjectOfType<T>() where T : Component
        {
            return Engine.objects.Select(each => each.GetComponent<T>()).FirstOrDefault(found => found != null);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool started, kept;
        internal int? destroyFrame;

        /// <summary>
        /// A new object joins the running scene, as in the engine.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class Transform : Component
    {
        Vector3 ownPosition;
        public Quaternion rotation;

        /// <summary>
        /// A child (the avatars' tagged colliders) follows its parent's position.
        /// </summary>
        public Transform parent;

        public Vector3 position
        {
            get { return parent != null ? parent.position : ownPosition; }
            set { ownPosition = value; }
        }

        public void Rotate(Vector3 eulers)
        {
            rotation.angle = (rotation.angle + eulers.z) % 360f;
        }
    }
}
