// Stand-in for the Unity engine (not the engine itself): objects, components and the small
// services that the scripts in src/ call, run headless by Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Dead(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Dead(o);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        // Carried out at the end of the frame.
        public static void Destroy(GameObject g) => Engine.doomed.Add(g);
        /// <summary>
        /// Does nothing here, since there are no scene loads; in Unity it keeps the object across
        /// them.
        /// </summary>
        public static void DontDestroyOnLoad(Object o) { }

        /// <summary>
        /// Copies get Awake only at the next Step, and their fields are shallow copies still
        /// pointing at the original's objects. Unity awakes active copies at once and points inner
        /// references at the copy.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag, active = original.active };
            copy.transform.position = original.transform.position;
            copy.transform.rotation = original.transform.rotation;
            foreach (Component c in original.comps.Where(c => !(c is Transform)))
            {
                Component k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                copy.comps.Add(k);
            }
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.objects.Where(g => g.active).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal bool active = true;
        internal List<Component> comps = new List<Component>();

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;

        public void SetActive(bool value)
        {
            // Deactivating sends no OnDisable here, unlike Unity; clearing enableSent only lets
            // OnEnable be sent again on reactivation.
            if (!value) foreach (MonoBehaviour b in comps.OfType<MonoBehaviour>()) b.enableSent = false;
            active = value;
        }

        public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component => (T)Add(typeof(T));

        Component Add(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!comps.Any(r.type.IsInstanceOfType)) Add(r.type);
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            comps.Add(c);
            return c;
        }

        /// <summary>
        /// An undefined tag just gives null here, whereas Unity throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.active && g.tag == tag);
        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);

        public void SendMessage(string method, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (!Send(method) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + method + " has no receiver!");
        }

        // Calls the method on every script of this object that has it; says whether one had it.
        internal bool Send(string method, params object[] args)
        {
            bool found = false;
            foreach (MonoBehaviour b in comps.OfType<MonoBehaviour>().ToList())
                if (Engine.Method(b, method) != null) { found = true; Engine.Call(b, method, args); }
            return found;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        internal bool awoken;
        internal virtual void Awaken() { }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public void SendMessage(string method, SendMessageOptions options) => gameObject.SendMessage(method, options);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool enableSent, started;
        internal override void Awaken() => Engine.Call(this, "Awake");

        public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
        public void StartCoroutine(string method) => StartCoroutine((IEnumerator)Engine.Call(this, method));
        public void Invoke(string method, float time) => StartCoroutine(Later(method, time));

        IEnumerator Later(string method, float time)
        {
            yield return new WaitForSeconds(time);
            Engine.Call(this, method);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 TransformPoint(float x, float y, float z) => position + rotation * new Vector3(x, y, z);
        public void Translate(float x, float y, float z) => position = TransformPoint(x, y, z);
        public void Rotate(float x, float y, float z) => rotation = rotation * Quaternion.Euler(x, y, z);
        public void LookAt(Vector3 target) => rotation = Quaternion.LookRotation(target - position);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        public Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class WaitForSeconds
    {
        public float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float deltaTime = 1f / 60f;
        public static float time;
    }

    public static class Input
    {
        /// <summary>
        /// Returns true in every frame whose line names the key, even if it was held on the
        /// previous line; Unity reports only the frame the key goes down.
        /// </summary>
        public static bool GetKeyDown(string key) => Engine.keys.Contains(key);
        public static bool GetButtonDown(string button) => Engine.keys.Contains(button);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Random
    {
        internal static System.Random rng;
        /// <summary>
        /// max is never returned here, while Unity's float Range can return it.
        /// </summary>
        public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
    }

    public static class Resources
    {
        // An object named by the path, where a file Resources/path.* lies beside the program.
        public static T Load<T>(string path) where T : Object, new()
        {
            string dir = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", System.IO.Path.GetDirectoryName(path));
            bool found = System.IO.Directory.Exists(dir) && System.IO.Directory.GetFiles(dir, System.IO.Path.GetFileName(path) + ".*").Length > 0;
            return found ? new T { name = path } : null;
        }
    }

    public class Texture2D : Object { }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public class GUIContent
    {
        public string text;
        public Texture2D image;
        public GUIContent(string text, Texture2D image) { this.text = text; this.image = image; }
    }

    // Records what is drawn in the frame, in Engine.drawn.
    public static class GUI
    {
        /// <summary>
        /// The rectangle is ignored and nothing is drawn; only the text is recorded.
        /// </summary>
        public static void Box(Rect position, string text) => Engine.drawn.Add(text);
        public static void Box(Rect position, GUIContent content) =>
            Engine.drawn.Add(content.text + (content.image != null ? " " + content.image.name : ""));
    }

    public class Light : Behaviour { }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> parameters = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => parameters[name] = value;
        /// <summary>
        /// A trigger stays set here, whereas Unity clears it when a transition uses it.
        /// </summary>
        public void SetTrigger(string name) => parameters[name] = true;
        public bool GetBool(string name) => parameters.TryGetValue(name, out bool value) && value;
    }

    // Plays on Awake and at Play; alive for duration seconds after.
    public class ParticleSystem : Component
    {
        public float duration = 1f;
        float started;
        internal override void Awaken() => Play();
        public void Play() => started = Time.time;
        public bool IsAlive(bool withChildren) => Time.time < started + duration;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f, pitch = 1f;
        public Audio.AudioMixerGroup outputAudioMixerGroup;
        /// <summary>
        /// Prints a line instead of playing any sound.
        /// </summary>
        public void Play() => Console.WriteLine("Playing " + clip?.name + " at volume " + volume + ", pitch " + pitch);
    }
}
