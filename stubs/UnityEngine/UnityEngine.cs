// A plain stand-in for the Unity engine: only the members that the scripts in src/ call, plus the
// few that the host (player/) needs to build a scene and run its frames. It renders nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using static System.FormattableString;

namespace UnityEngine
{
    // The host's part of the player loop: one Frame() call a frame.
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        static GameObject hovered;

        public static void Frame()
        {
            foreach (var b in Behaviours().Where(b => !b.started && b.isActiveAndEnabled))
            {
                b.started = true;
                b.Send("Start");
            }
            Camera camera = Camera.main;
            GameObject over = camera != null && Physics.Raycast(camera.ScreenPointToRay(Input.mousePosition), out RaycastHit hit)
                ? hit.collider.gameObject : null;
            if (over != hovered)
            {
                hovered?.Send("OnMouseExit");
                over?.Send("OnMouseEnter");
                hovered = over;
            }
            over?.Send("OnMouseOver");
            foreach (var b in Behaviours().Where(b => b.started))
                b.Send("Update");
            foreach (var b in Behaviours().Where(b => b.started))
                b.Send("LateUpdate");
            Input.EndFrame();
        }

        public static void Clear()
        {
            objects.Clear();
            hovered = null;
            Input.Clear();
            EventSystems.EventSystem.current.pointerOverUI = false;
        }

        static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
    }

    public class GameObject
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public string name;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; private set; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only the flag changes here; no OnEnable or OnDisable messages are sent, unlike Unity.
        /// </summary>
        public void SetActive(bool value) => active = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // A Transform added to an object replaces the one it has, as a RectTransform does in Unity.
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            if (component is Transform t)
            {
                if (transform != null)
                {
                    t.parent = transform.parent;
                    components.Remove(transform);
                }
                transform = t;
            }
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Only a plain name matches here, whereas Unity also accepts a hierarchy path with names
        /// joined by slashes.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.activeInHierarchy);

        internal void Send(string message)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
                b.Send(message);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        // Unity sends messages to private methods too, found by name.
        internal void Send(string message)
        {
            if (isActiveAndEnabled)
                GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }
    }

    public class Transform : Component
    {
        /// <summary>
        /// This is a world position that ignores the parent: moving a parent leaves its children
        /// where they are, unlike Unity, where the children follow.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent;
        public Vector3 eulerAngles => rotation.eulerAngles;
        public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
    }

    public class RectTransform : Transform { }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        /// <summary>
        /// A zero vector gives NaN components here, whereas Unity's normalized returns the zero
        /// vector.
        /// </summary>
        public Vector3 normalized => this * (1f / MathF.Sqrt(Dot(this, this)));
        public override string ToString() => Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        static Quaternion Turn(float degrees, float ax, float ay, float az)
        {
            double half = degrees * Math.PI / 360, s = Math.Sin(half);
            return new Quaternion((float)(ax * s), (float)(ay * s), (float)(az * s), (float)Math.Cos(half));
        }

        // Unity's order: about z, then x, then y.
        public static Quaternion Euler(float x, float y, float z) => Turn(y, 0, 1, 0) * Turn(x, 1, 0, 0) * Turn(z, 0, 0, 1);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
            return new Vector3(r.x, r.y, r.z);
        }

        // The angles that Euler would take to make this rotation, each in 0..360.
        public Vector3 eulerAngles
        {
            get
            {
                double ax = Math.Asin(Math.Clamp(2.0 * (w * x - y * z), -1, 1));
                double ay = Math.Atan2(2.0 * (x * z + w * y), 1 - 2.0 * (x * x + y * y));
                double az = Math.Atan2(2.0 * (x * y + w * z), 1 - 2.0 * (x * x + z * z));
                return new Vector3(Degrees(ax), Degrees(ay), Degrees(az));
            }
        }

        static float Degrees(double radians) => (float)((radians * 180 / Math.PI % 360 + 360) % 360);
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public override string ToString() => Invariant($"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})");
    }

    public class Sprite
    {
        public string name;
    }

    public class Material
    {
        public Color color;
    }

    public class Renderer : Component
    {
        public Material material { get; } = new Material();
    }

    public class Animator : Behaviour
    {
        public string state { get; private set; }
        /// <summary>
        /// Play only records the name and nothing animates over time, unlike Unity, which runs the
        /// state's clip.
        /// </summary>
        public void Play(string stateName) => state = stateName;
    }

    public static class Application
    {
        public static event Action quitting;
        /// <summary>
        /// This only raises quitting and the process keeps running; a built Unity player raises the
        /// same event and then exits.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }

    public static class Input
    {
        static readonly bool[] held = new bool[3], before = new bool[3];
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition { get; set; }
        public static bool GetMouseButton(int button) => held[button];
        public static bool GetMouseButtonDown(int button) => held[button] && !before[button];
        public static bool GetMouseButtonUp(int button) => !held[button] && before[button];
        /// <summary>
        /// An axis that was never set reads 0 here, whereas Unity throws an ArgumentException for a
        /// name not defined in its input settings.
        /// </summary>
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static float GetAxisRaw(string axisName) => GetAxis(axisName);

        // The host sets the buttons held and the axes' moves for the next frame.
        public static void SetMouseButton(int button, bool down) => held[button] = down;
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        internal static void EndFrame()
        {
            held.CopyTo(before, 0);
            axes.Clear();
        }

        internal static void Clear()
        {
            Array.Clear(held);
            EndFrame();
            mousePosition = default;
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public class Collider : Component { }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public static class Physics
    {
        // The nearest sphere of an active object that the ray passes through.
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit { distance = float.MaxValue };
            foreach (var o in Engine.objects.Where(o => o.activeInHierarchy))
            {
                SphereCollider sphere = o.GetComponent<SphereCollider>();
                if (sphere == null)
                    continue;
                Vector3 toCentre = sphere.transform.position - ray.origin;
                float along = Vector3.Dot(toCentre, ray.direction);
                float gap = Vector3.Dot(toCentre, toCentre) - along * along, r2 = sphere.radius * sphere.radius;
                if (gap > r2)
                    continue;
                float half = MathF.Sqrt(r2 - gap);
                if (along + half < 0)
                    continue;
                // A ray that starts inside a sphere hits it at distance 0 here, whereas Unity's
                // raycasts do not detect colliders that contain the ray's origin.
                float distance = Math.Max(0, along - half);
                if (distance < hit.distance)
                    hit = new RaycastHit { collider = sphere, distance = distance };
            }
            return hit.collider != null;
        }
    }

    // A perspective camera; the screen is pixelWidth by pixelHeight, origin at the bottom left.
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public int pixelWidth = 800, pixelHeight = 600;

        /// <summary>
        /// This takes the first enabled camera on an active object, whereas Unity's Camera.main
        /// takes the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => Engine.objects.Where(o => o.activeInHierarchy)
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        public Ray ScreenPointToRay(Vector3 position)
        {
            float tan = MathF.Tan(fieldOfView * MathF.PI / 360);
            var inCamera = new Vector3((2 * position.x / pixelWidth - 1) * tan * pixelWidth / pixelHeight,
                (2 * position.y / pixelHeight - 1) * tan, 1);
            return new Ray(transform.position, transform.rotation * inCamera);
        }
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<Action> calls = new List<Action>();
        public void AddListener(Action call) => calls.Add(call);
        public void RemoveListener(Action call) => calls.Remove(call);

        public void Invoke()
        {
            foreach (var call in calls.ToList())
                call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Text : Behaviour
    {
        public string text;
    }

    public class Button : Behaviour
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }
}

namespace UnityEngine.EventSystems
{
    // No UI is drawn, so whether the pointer is over it is what the host sets.
    public class EventSystem
    {
        public static EventSystem current = new EventSystem();
        public bool pointerOverUI;
        public bool IsPointerOverGameObject() => pointerOverUI;
    }
}
