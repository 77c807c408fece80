// Stand-in for the Unity engine's player loop (not the engine itself): Step runs one frame of the
// headless world, Reset empties it.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<GameObject> doomed = new List<GameObject>();
        internal static HashSet<string> keys = new HashSet<string>();
        // What OnGUI drew in the last frame.
        public static List<string> drawn = new List<string>();
        static List<(MonoBehaviour owner, IEnumerator routine, int frame, float at)> routines = new List<(MonoBehaviour, IEnumerator, int, float)>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static int frame;

        public static void Reset()
        {
            objects.ForEach(Kill);
            objects.Clear(); doomed.Clear(); routines.Clear(); touching.Clear(); drawn.Clear();
            frame = 0;
            Time.time = 0;
            // Random is reseeded with 1 on every Reset, so runs repeat exactly; Unity does not
            // reset Random to a fixed seed.
            Random.rng = new System.Random(1);
        }

        // Keeps a prefab out of the scene: only its copies take part.
        public static GameObject Prefab(GameObject prefab)
        {
            objects.Remove(prefab);
            return prefab;
        }

        // One frame of 1/60 s with these keys and buttons down.
        public static void Step(params string[] pressed)
        {
            frame++;
            // deltaTime stays at 1/60 here, so frame 60 is at time 1.0; in Unity it follows the
            // real frame time.
            Time.time = frame * Time.deltaTime;
            keys = new HashSet<string>(pressed);
            foreach (Component c in objects.Where(g => g.active).SelectMany(g => g.comps).ToList())
            {
                if (!c.awoken) { c.awoken = true; c.Awaken(); }
                if (c is MonoBehaviour b && b.enabled && !b.enableSent) { b.enableSent = true; Call(b, "OnEnable"); }
            }
            List<MonoBehaviour> scripts = Scripts();
            foreach (MonoBehaviour b in scripts.Where(b => !b.started)) { b.started = true; Call(b, "Start"); }
            foreach (MonoBehaviour b in scripts) Call(b, "Update");
            // Triggers are sent after all Updates here, whereas in Unity the physics step and its
            // trigger messages run before Update.
            Collide();
            foreach (var r in routines.ToList())
            {
                if (r.owner.destroyed || !r.owner.gameObject.active) routines.Remove(r);
                else if (frame > r.frame && Time.time >= r.at - 1e-4f) { routines.Remove(r); Run(r.owner, r.routine); }
            }
            drawn.Clear();
            // OnGUI is called once per frame here, whereas Unity calls it for each GUI event,
            // including layout and repaint.
            foreach (MonoBehaviour b in Scripts()) Call(b, "OnGUI");
            foreach (GameObject g in doomed) { Kill(g); objects.Remove(g); }
            doomed.Clear();
        }

        static List<MonoBehaviour> Scripts() =>
            objects.Where(g => g.active).SelectMany(g => g.comps.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();

        static void Kill(GameObject g)
        {
            g.destroyed = true;
            g.comps.ForEach(c => c.destroyed = true);
        }

        internal static IEnumerable<Collider> Colliders() => objects.Where(g => g.active)
            .SelectMany(g => g.comps.OfType<Collider>())
            .Where(c => c.GetComponent<Rigidbody>() == null || c.GetComponent<Rigidbody>().detectCollisions);

        // Pushes solids apart and sends trigger enters and exits to both sides.
        static void Collide()
        {
            List<Collider> cs = Colliders().ToList();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < cs.Count; i++)
                for (int j = i + 1; j < cs.Count; j++)
                {
                    Collider a = cs[i], b = cs[j];
                    Vector3 d = b.transform.position - a.transform.position;
                    float overlap = a.radius + b.radius - d.magnitude;
                    if (overlap <= 0) continue;
                    if (a.isTrigger || b.isTrigger) now.Add((a, b));
                    else if (Pushed(b)) b.transform.position = b.transform.position + d * (overlap / d.magnitude);
                    else if (Pushed(a)) a.transform.position = a.transform.position - d * (overlap / d.magnitude);
                }
            foreach (var (a, b) in now.Except(touching)) { a.gameObject.Send("OnTriggerEnter", b); b.gameObject.Send("OnTriggerEnter", a); }
            foreach (var (a, b) in touching.Except(now)) { a.gameObject.Send("OnTriggerExit", b); b.gameObject.Send("OnTriggerExit", a); }
            touching = now;
        }

        static bool Pushed(Collider c) => c.GetComponent<Rigidbody>() != null && !c.GetComponent<Rigidbody>().isKinematic;

        // Runs a coroutine to its next yield; it goes on in a later frame, or once its wait has passed.
        internal static void Run(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((owner, routine, frame, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        internal static MethodInfo Method(object o, string name) =>
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

        // Calls a script's method by name, as the engine's messages do; a destroyed or inactive object gets none.
        internal static object Call(MonoBehaviour b, string name, params object[] args)
        {
            MethodInfo m = Method(b, name);
            if (m == null || b.destroyed || !b.gameObject.active) return null;
            try { return m.Invoke(b, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); return null; }
        }
    }
}
