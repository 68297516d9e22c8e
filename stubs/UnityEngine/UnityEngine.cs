// Stand-in for the Unity engine, its UI InputField and the standard assets' ThirdPersonUserControl,
// none of which can be had here. It is not the engine: it holds only the members that the game's
// scripts and the example call, and the frame loop (Engine.RunFrame) that lets the scripts run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Removes the object at the end of the current frame; a GameObject goes with its children.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Engine.destroys.Add(obj);
        }

        /// <summary>
        /// A new, active GameObject at position with copies of the original's components.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // Unlike Unity, the copy is always active, keeps the original's name with no (Clone)
            // suffix, ignores rotation and gets no children. Its components are shallow copies,
            // and references to the original are not redirected to the copy as Unity does.
            GameObject copy = new GameObject(original.name);
            copy.tag = original.tag;
            copy.transform.position = position;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                Component clone = (Component)c.MemberwiseClone();
                if (clone is MonoBehaviour b)
                {
                    b.awoken = b.started = false;
                }
                copy.Attach(clone);
            }
            return copy;
        }

        /// <summary>
        /// As in the engine, a destroyed object equals null.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aGone = a is null || a.destroyed;
            bool bGone = b is null || b.destroyed;
            return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o && this == o;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true;
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;

        public void SetActive(bool value)
        {
            active = value;
            if (value)
            {
                foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
                {
                    Engine.Awake(b);
                }
            }
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return Attach(new T());
        }

        internal T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            if (active && component is MonoBehaviour b)
            {
                Engine.Awake(b);
            }
            return component;
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        /// <summary>
        /// Calls methodName, private ones included, on every MonoBehaviour of this object.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
            {
                // A behaviour without the method is skipped silently, whereas Unity's SendMessage
                // logs an error when no component receives the message.
                Engine.Call(b, methodName, value);
            }
        }

        /// <summary>
        /// Any tag that no active object carries gives null in this stub, unlike Unity, which
        /// throws for a tag that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(o => o.active && o.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public bool CompareTag(string tag)
        {
            return gameObject.CompareTag(tag);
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
        internal bool awoken;
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 position;
        /// <summary>
        /// Degrees, applied as the engine does: z, then x, then y.
        /// </summary>
        public Vector3 eulerAngles;
        public Transform parent;

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            if (d.magnitude == 0)
            {
                return;
            }
            float toDegrees = 180f / MathF.PI;
            float pitch = -MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z));
            // eulerAngles keeps the raw degrees, so pitch can be negative; Unity reports each
            // angle in the range 0 to 360.
            eulerAngles = new Vector3(pitch * toDegrees, MathF.Atan2(d.x, d.z) * toDegrees, 0);
        }

        /// <summary>
        /// Moves along this transform's own axes.
        /// </summary>
        public void Translate(Vector3 translation)
        {
            float toRadians = MathF.PI / 180f;
            float p = eulerAngles.x * toRadians, y = eulerAngles.y * toRadians, r = eulerAngles.z * toRadians;
            Vector3 v = translation;
            v = new Vector3(v.x * MathF.Cos(r) - v.y * MathF.Sin(r), v.x * MathF.Sin(r) + v.y * MathF.Cos(r), v.z);
            v = new Vector3(v.x, v.y * MathF.Cos(p) - v.z * MathF.Sin(p), v.y * MathF.Sin(p) + v.z * MathF.Cos(p));
            v = new Vector3(v.x * MathF.Cos(y) + v.z * MathF.Sin(y), v.y, v.z * MathF.Cos(y) - v.x * MathF.Sin(y));
            position = position + v;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : new Vector3();

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);

        public override string ToString()
        {
            return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ", " + z.ToString("F2") + ")";
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public class Material : Object
    {
        public Color color;

        public Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        private Material assigned;
        private bool ownCopy;

        /// <summary>
        /// The first read after an assignment gives this renderer its own copy.
        /// </summary>
        public Material material
        {
            get
            {
                if (!ownCopy && assigned != null)
                {
                    assigned = new Material(assigned);
                    ownCopy = true;
                }
                return assigned;
            }
            set
            {
                assigned = value;
                ownCopy = false;
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Light : Behaviour
    {
        public Color color;
    }

    /// <summary>
    /// Mass 1; Engine.RunFrame applies gravity and velocity. There is no collision detection.
    /// </summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        public bool isKinematic;

        public void AddForce(Vector3 force)
        {
            velocity = velocity + force * Time.deltaTime;
        }
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public Collision(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying stays true until Stop, unlike Unity, where it turns false once the clip
            // ends.
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float fixedDeltaTime;
    }

    public static class Input
    {
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string axisName)
        {
            // Returns the set value at once with no smoothing, and 0 for an unknown axis, unlike
            // Unity, which smooths keyboard axes and throws for an axis that is not defined.
            return axes.TryGetValue(axisName, out float value) ? value : 0;
        }

        /// <summary>
        /// The host's part: what the player holds on that axis.
        /// </summary>
        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>
        /// Both ends inclusive.
        /// </summary>
        public static float Range(float min, float max)
        {
            return min + (max - min) * random.Next(16777217) / 16777216f;
        }

        /// <summary>
        /// max exclusive.
        /// </summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static string streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        /// <summary>
        /// Set by Quit, for the host to end its run.
        /// </summary>
        public static bool quitRequested;

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            quitRequested = true;
        }
    }

    public static class RenderSettings
    {
        public static float fogDensity;
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json)
        {
            // System.Text.Json here also fills public properties and ignores private
            // [SerializeField] fields. Unity's JsonUtility does neither: it skips properties and
            // fills private fields marked [SerializeField].
            return JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
        }
    }

    /// <summary>
    /// The engine's loop, which the host drives.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroys = new List<Object>();
        internal static string sceneToLoad;

        /// <summary>
        /// One frame of the given length: Start where due, FixedUpdate, the physics step, Update,
        /// then the destroys and the scene load that the frame asked for.
        /// </summary>
        public static void RunFrame(float seconds)
        {
            Time.deltaTime = Time.fixedDeltaTime = seconds;
            // Only Start, FixedUpdate and Update are called, each once per frame, with FixedUpdate
            // using the frame's own length. Unity may run FixedUpdate zero or several times per
            // frame at its fixed step, and it also calls LateUpdate.
            List<MonoBehaviour> running = objects.Where(o => o.active)
                .SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
            foreach (MonoBehaviour b in running.Where(b => !b.started))
            {
                if (Runs(b))
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            foreach (MonoBehaviour b in running.Where(Runs))
            {
                Call(b, "FixedUpdate");
            }
            foreach (Rigidbody rb in objects.Where(o => o.active).SelectMany(o => o.components.OfType<Rigidbody>()).ToList())
            {
                if (!rb.isKinematic)
                {
                    if (rb.useGravity)
                    {
                        rb.velocity = rb.velocity + new Vector3(0, -9.81f, 0) * seconds;
                    }
                    rb.transform.position = rb.transform.position + rb.velocity * seconds;
                }
            }
            foreach (MonoBehaviour b in running.Where(Runs))
            {
                Call(b, "Update");
            }
            foreach (Object o in destroys.ToList())
            {
                Remove(o);
            }
            destroys.Clear();
            if (sceneToLoad != null)
            {
                Clear();
            }
        }

        /// <summary>
        /// Destroys every object, as a scene load does; the host builds the next scene.
        /// </summary>
        public static void Clear()
        {
            foreach (GameObject o in objects.ToList())
            {
                Remove(o);
            }
            destroys.Clear();
            sceneToLoad = null;
        }

        private static bool Runs(MonoBehaviour b)
        {
            return b.enabled && b.gameObject.active && !b.destroyed && !b.gameObject.destroyed;
        }

        private static void Remove(Object obj)
        {
            obj.destroyed = true;
            if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
            }
            if (obj is GameObject g && objects.Remove(g))
            {
                g.components.ForEach(k => k.destroyed = true);
                foreach (GameObject child in objects.Where(o => ReferenceEquals(o.transform.parent, g.transform)).ToList())
                {
                    Remove(child);
                }
            }
        }

        internal static void Awake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
        }

        internal static void Call(MonoBehaviour b, string methodName, params object[] args)
        {
            MethodInfo m = b.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The last scene asked for, for the host.
        /// </summary>
        public static string loadedScene;

        /// <summary>
        /// At the end of the frame every object is destroyed; there are no scene files here.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Debug.Log("LoadScene " + sceneName);
            loadedScene = sceneName;
            Engine.sceneToLoad = sceneName;
        }
    }
}

namespace UnityEngine.UI
{
    public class InputField : MonoBehaviour
    {
        private string current = "";
        public readonly OnChangeEvent onValueChanged = new OnChangeEvent();

        /// <summary>
        /// A changed value calls onValueChanged's listeners with it.
        /// </summary>
        public string text
        {
            get => current;
            set
            {
                if (current != value)
                {
                    current = value;
                    onValueChanged.Invoke(value);
                }
            }
        }

        public class OnChangeEvent
        {
            private readonly List<Action<string>> listeners = new List<Action<string>>();

            public void AddListener(Action<string> call)
            {
                listeners.Add(call);
            }

            internal void Invoke(string value)
            {
                foreach (Action<string> call in listeners.ToList())
                {
                    call(value);
                }
            }
        }
    }
}

namespace UnityStandardAssets.Characters.ThirdPerson
{
    /// <summary>
    /// The engine's character controller; the scripts only turn it on and off.
    /// </summary>
    public class ThirdPersonUserControl : UnityEngine.MonoBehaviour
    {
    }
}
