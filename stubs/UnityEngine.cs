// Stand-in for the UnityEngine core that the scripts call (objects, tags, components, input, cursor),
// plus the host's part: Host runs the Awake/Start/Update frames and holds the input and the cursor shown.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public class RectTransform
    {
        public Vector2 anchoredPosition;
    }

    public class Texture2D
    {
        public string name;

        public Texture2D(int width, int height)
        {
        }
    }

    public class GameObject
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            this.transform = this.AddComponent<Transform>();
            GameObject.all.Add(this);
        }

        /// <summary>
        /// Unity calls a new component's Awake inside AddComponent when the object is active. This
        /// stub calls no Awake there and leaves it, with Start, to the next Host.Frame.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            this.components.Add(component);
            return component;
        }

        public T GetComponent<T>() => this.components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => GameObject.all.FirstOrDefault(o => o.name == name);

        /// <summary>
        /// An unknown tag returns null here, whereas Unity throws for a tag not defined in its tag
        /// manager. Unity's tag setter also throws where this stub's plain field accepts any
        /// string.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => GameObject.all.FirstOrDefault(o => o.tag == tag);

        public static GameObject FindWithTag(string tag) => GameObject.FindGameObjectWithTag(tag);
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => this.gameObject.transform;
    }

    public class Transform : Component
    {
        public string name => this.gameObject.name;
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message) => Console.WriteLine(message);
    }

    public enum KeyCode { Return, KeypadEnter }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => Input.held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => Input.pressed.Contains(key);
    }

    public enum CursorMode { Auto, ForceSoftware }

    public static class Cursor
    {
        /// <summary>
        /// Only the texture is kept; the hotspot and mode are ignored.
        /// </summary>
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) => Host.Cursor = texture;
    }

    // The host's part of Unity: frames, the keys held, the cursor shown.
    public static class Host
    {
        static readonly HashSet<Component> awoken = new HashSet<Component>();
        static readonly HashSet<Component> started = new HashSet<Component>();

        public static Texture2D Cursor { get; internal set; }

        // Every Awake not yet called, then every Start not yet called, then every Update.
        public static void Frame()
        {
            List<Component> components = GameObject.all.SelectMany(o => o.components).ToList();
            components.Where(c => Host.awoken.Add(c)).ToList().ForEach(c => Host.Call(c, "Awake"));
            components.Where(c => Host.started.Add(c)).ToList().ForEach(c => Host.Call(c, "Start"));
            components.ForEach(c => Host.Call(c, "Update"));
            Input.pressed.Clear();
        }

        static void Call(Component component, string method) =>
            component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
                ?.Invoke(component, null);

        // The key goes down this frame and stays held until released.
        public static void Press(KeyCode key)
        {
            Input.held.Add(key);
            Input.pressed.Add(key);
        }

        public static void Release(KeyCode key) => Input.held.Remove(key);

        // A new scene: no objects, no keys, no cursor set.
        public static void Reset()
        {
            GameObject.all.Clear();
            Host.awoken.Clear();
            Host.started.Clear();
            Input.held.Clear();
            Input.pressed.Clear();
            Host.Cursor = null;
        }
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent<T0>
    {
        readonly List<Action<T0>> listeners = new List<Action<T0>>();

        public void AddListener(Action<T0> call) => this.listeners.Add(call);

        public void Invoke(T0 arg) => this.listeners.ToList().ForEach(l => l(arg));
    }
}

namespace UnityEngine.UI
{
    public class Scrollbar : MonoBehaviour
    {
        /// <summary>
        /// Unity clamps a scrollbar's value and size to 0..1, while these plain fields accept any
        /// float.
        /// </summary>
        public float value;
        public float size = 1f;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}
