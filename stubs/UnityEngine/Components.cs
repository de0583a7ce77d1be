// Stand-in for the Unity engine's components, not the engine itself: blank art and sound, the
// values the scripts set kept for the host to show.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public class Camera : Component
    {
        public float orthographicSize = 5f;

        /// <summary>
        /// Unity's Camera.main returns the first enabled camera tagged MainCamera. This stub
        /// ignores tags and returns the first Camera in the running scene, so the untagged "Main
        /// Camera" in Gameplay still counts.
        /// </summary>
        public static Camera main => FindObjectOfType<Camera>();
    }

    public class Animator : Component
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        public Dictionary<string, float> parameters = new Dictionary<string, float>();

        public void SetFloat(string name, float value)
        {
            parameters[name] = value;
        }

        public void SetInteger(string name, int value)
        {
            parameters[name] = value;
        }

        public float GetFloat(string name)
        {
            return parameters.GetValueOrDefault(name);
        }

        public int GetInteger(string name)
        {
            return (int)parameters.GetValueOrDefault(name);
        }

        internal override Component Copy()
        {
            Animator copy = (Animator)base.Copy();
            copy.parameters = new Dictionary<string, float>(parameters);
            return copy;
        }
    }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
        public Sprite sprite;
    }

    public class AudioSource : Component
    {
        public float volume = 1f;
        public float pitch = 1f;
    }

    public class Rigidbody2D : Component
    {
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}
