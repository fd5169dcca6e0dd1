// Stand-in for Unity's player loop: not Unity. One Step() is one frame on a clock of its own: Start once,
// physics (bodies move, trigger enter/exit), mouse messages, Update, coroutines and Invoke, OnGUI, then the
// destroys of the frame. Messages (Awake, Start, Update, ...) are found by name, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Frame
    {
        /// <summary>Seconds of game clock per frame.</summary>
        public static float step = 0.05f;
        /// <summary>While the host builds the scene nothing is awoken; LoadScene then wakes it in order.</summary>
        public static bool sceneLoading;
        /// <summary>Exceptions thrown by the game's messages, coroutines and invokes (Unity logs them and goes on).</summary>
        public static readonly List<Exception> exceptions = new List<Exception>();

        class Routine { public MonoBehaviour owner; public Stack<IEnumerator> stack = new Stack<IEnumerator>(); public object wait; public Coroutine handle; }
        class Invocation { public MonoBehaviour owner; public string method; public float at, repeat; }
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly HashSet<Collider2D> hovered = new HashSet<Collider2D>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            return methods[(type, name)] = m;
        }

        /// <summary>Sends a message to a behaviour, as Unity does: an exception is logged and the frame goes on.</summary>
        public static void Send(Behaviour b, string message, object argument = null)
        {
            MethodInfo m = Method(b.GetType(), message);
            if (m == null) return;
            try { m.Invoke(b, m.GetParameters().Length == 1 ? new[] { argument } : null); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        static void Report(Exception e)
        {
            exceptions.Add(e);
            Debug.LogError(e);
        }

        static List<Behaviour> Live(List<GameObject> active) =>
            active.SelectMany(g => g.components.OfType<Behaviour>()).Where(b => b.enabled && !b.destroyed).ToList();

        static bool Running(Behaviour b) => b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;

        internal static void Wake(Behaviour b)
        {
            if (sceneLoading || b.awoken) return;
            b.awoken = true;
            Send(b, "Awake");
            if (b.enabled && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
        }

        internal static void ActivationChanged(GameObject go, bool active)
        {
            foreach (Behaviour b in go.GetComponentsInChildren<Behaviour>(true))
            {
                if (active && b.gameObject.activeInHierarchy)
                {
                    if (!b.awoken) Wake(b);
                    else if (b.enabled) Send(b, "OnEnable");
                }
                else if (!active && b.awoken && b.enabled)
                {
                    Send(b, "OnDisable");
                    if (b is MonoBehaviour mb) StopCoroutines(mb, null);
                }
            }
        }

        /// <summary>Ends the scene's load: Awake and OnEnable on every active behaviour, the given objects first.</summary>
        public static void LoadScene(IEnumerable<GameObject> order)
        {
            sceneLoading = false;
            foreach (GameObject go in order.Concat(GameObject.scene.ToList()))
                foreach (Behaviour b in go.components.OfType<Behaviour>().ToList())
                    if (go.activeInHierarchy) Wake(b);
        }

        /// <summary>Runs one frame.</summary>
        public static void Step()
        {
            // Unlike Unity, where deltaTime follows the real time a frame took, each frame here
            // advances the clock by the fixed step times timeScale. With 0.05 and a timeScale of
            // 1, twenty frames make one second of Time.time.
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.frameCount++;
            var active = GameObject.scene.Where(g => g.activeInHierarchy && !g.destroyed).ToList();
            List<Behaviour> live = Live(active);
            foreach (Behaviour b in live.Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            // Physics runs exactly once per frame here and no FixedUpdate message is sent, unlike
            // Unity's fixed-timestep loop.
            MouseMessages(Physics(active));
            // Only Update is sent; LateUpdate, which Unity sends each frame after Update, is never
            // sent here.
            foreach (Behaviour b in live.Where(Running).ToList()) Send(b, "Update");
            foreach (Routine r in routines.ToList())
                if (routines.Contains(r) && Ready(r)) Advance(r);
            foreach (Invocation i in invokes.ToList().Where(i => i.at <= Time.time))
            {
                if (i.repeat < 0) invokes.Remove(i); else i.at += Math.Max(i.repeat, step);
                if (!i.owner) { invokes.Remove(i); continue; }
                try { Method(i.owner.GetType(), i.method).Invoke(i.owner, null); }
                catch (TargetInvocationException e) { Report(e.InnerException); }
            }
            Event.current = new Event { shift = Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift) };
            // OnGUI is sent once per frame with only the shift flag in Event.current. Unity calls
            // OnGUI for each GUI event, layout and repaint among them, with full event data.
            foreach (Behaviour b in live.Where(Running).ToList()) Send(b, "OnGUI");
            Flush();
            Input.EndFrame();
            SceneManagement.SceneManager.LoadPending();
        }

        /// <summary>Carries out the destroys queued so far (Unity does this at the end of the frame).</summary>
        public static void Flush()
        {
            foreach (Object o in destroyQueue.ToList())
            {
                destroyQueue.Remove(o);
                if (o is GameObject go)
                {
                    foreach (Behaviour b in go.GetComponentsInChildren<Behaviour>(true).Where(b => b.awoken))
                    {
                        if (b.enabled && b.gameObject.activeInHierarchy) Send(b, "OnDisable");
                        Send(b, "OnDestroy");
                    }
                    go.transform.SetParent(null, true);
                    foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
                    {
                        t.gameObject.destroyed = true;
                        foreach (Component c in t.gameObject.components) c.destroyed = true;
                        GameObject.scene.Remove(t.gameObject);
                    }
                }
                else if (o is Component c)
                {
                    if (c is Behaviour b && b.awoken) Send(b, "OnDestroy");
                    c.gameObject.components.Remove(c);
                    c.destroyed = true;
                }
                else o.destroyed = true;
            }
            routines.RemoveAll(r => !r.owner);
            invokes.RemoveAll(i => !i.owner);
        }

        internal static void QueueDestroy(Object o)
        {
            if (o.isAsset) return;
            if (!destroyQueue.Contains(o)) destroyQueue.Add(o);
        }

        // Coroutines: a stack of enumerators (a yielded IEnumerator runs nested); WaitForSeconds on the frame clock.
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var r = new Routine { owner = owner, handle = new Coroutine() };
            r.stack.Push(routine);
            routines.Add(r);
            Advance(r);
            return r.handle;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Coroutine which)
        {
            foreach (Routine r in routines.Where(r => r.owner == owner && (which == null || r.handle == which)).ToList()) Finish(r);
        }

        static void Finish(Routine r)
        {
            routines.Remove(r);
            r.handle.done = true;
        }

        static bool Ready(Routine r) => r.wait switch
        {
            WaitForSeconds w => Time.time >= w.until,
            Coroutine c => c.done,
            _ => true,
        };

        static void Advance(Routine r)
        {
            while (r.stack.Count > 0)
            {
                IEnumerator top = r.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Report(e); Finish(r); return; }
                if (!more) { r.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested) { r.stack.Push(nested); continue; }
                if (y is WaitForSeconds w) w.until = Time.time + w.seconds;
                r.wait = y;
                return;
            }
            Finish(r);
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat) =>
            invokes.Add(new Invocation { owner = owner, method = method, at = Time.time + time, repeat = repeat });

        internal static void CancelInvokes(MonoBehaviour owner, string method) =>
            invokes.RemoveAll(i => i.owner == owner && (method == null || i.method == method));

        // 2D physics: bodies move by their velocity; trigger messages when the overlaps of a body's colliders change.
        struct Shape { public Collider2D collider; public Vector2 center, extents; public float radius; public Rigidbody2D body; }

        static List<Shape> Physics(List<GameObject> active)
        {
            foreach (Rigidbody2D body in active.SelectMany(g => g.components.OfType<Rigidbody2D>()).ToList())
                body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
            var shapes = active.SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled)
                .Select(c => new Shape { collider = c, center = c.center, extents = c.Extents, radius = c is CircleCollider2D circle ? circle.radius : -1, body = c.attachedRigidbody })
                .ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            foreach (Shape a in shapes.Where(s => s.body != null).ToList())
                for (int i = 0; i < shapes.Count; i++)
                    if (Overlap(a, shapes[i]) && a.body != shapes[i].body && (a.collider.isTrigger || shapes[i].collider.isTrigger))
                        now.Add(a.collider.GetHashCode() < shapes[i].collider.GetHashCode() ? (a.collider, shapes[i].collider) : (shapes[i].collider, a.collider));
            foreach (var pair in now.Where(p => !touching.Contains(p)).ToList()) Trigger(pair, "OnTriggerEnter2D");
            foreach (var pair in touching.Where(p => !now.Contains(p)).ToList()) Trigger(pair, "OnTriggerExit2D");
            touching.Clear();
            touching.UnionWith(now);
            return shapes;
        }

        // Boxes by their extents, circles by their radius, a circle and a box by the box's point nearest the circle, a
        // circle and a polygon by its edges (a polygon and anything else by their boxes).
        static bool Overlap(in Shape a, in Shape b)
        {
            if (Math.Abs(a.center.x - b.center.x) > a.extents.x + b.extents.x || Math.Abs(a.center.y - b.center.y) > a.extents.y + b.extents.y) return false;
            if (a.collider is PolygonCollider2D pa) return b.radius < 0 || pa.Reaches(b.center, b.radius);
            if (b.collider is PolygonCollider2D pb) return a.radius < 0 || pb.Reaches(a.center, a.radius);
            if (a.radius < 0 && b.radius < 0) return true;
            if (a.radius >= 0 && b.radius >= 0) return Vector2.Distance(a.center, b.center) <= a.radius + b.radius;
            Shape circle = a.radius >= 0 ? a : b, box = a.radius >= 0 ? b : a;
            var nearest = new Vector2(Math.Clamp(circle.center.x, box.center.x - box.extents.x, box.center.x + box.extents.x),
                Math.Clamp(circle.center.y, box.center.y - box.extents.y, box.center.y + box.extents.y));
            return Vector2.Distance(circle.center, nearest) <= circle.radius;
        }

        static void Trigger((Collider2D a, Collider2D b) pair, string message)
        {
            foreach (Behaviour x in pair.a.gameObject.GetComponents<Behaviour>().ToList()) if (pair.a && pair.b) Send(x, message, pair.b);
            foreach (Behaviour x in pair.b.gameObject.GetComponents<Behaviour>().ToList()) if (pair.a && pair.b) Send(x, message, pair.a);
        }

        // OnMouseDown / OnMouseOver / OnMouseExit on the colliders under the mouse.
        static void MouseMessages(List<Shape> shapes)
        {
            Vector2 point = Camera.main != null ? (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition) : (Vector2)Input.mousePosition;
            var under = shapes.Where(s => Math.Abs(point.x - s.center.x) <= s.extents.x && Math.Abs(point.y - s.center.y) <= s.extents.y
                && s.collider.OverlapPoint(point)).Select(s => s.collider).ToList();
            foreach (Collider2D c in hovered.Where(c => !under.Contains(c) && c).ToList())
                foreach (Behaviour b in c.GetComponents<Behaviour>()) Send(b, "OnMouseExit");
            hovered.Clear();
            hovered.UnionWith(under);
            foreach (Collider2D c in under)
                foreach (Behaviour b in c.GetComponents<Behaviour>())
                {
                    // Of Unity's mouse messages, only OnMouseOver, OnMouseDown and OnMouseExit are
                    // sent here; OnMouseEnter, OnMouseUp and OnMouseDrag are not.
                    Send(b, "OnMouseOver");
                    if (Input.GetMouseButtonDown(0)) Send(b, "OnMouseDown");
                }
        }
    }

    public sealed class Coroutine { internal bool done; }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        internal float until;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
        public static float timeScale = 1f;
        public static int frameCount;
    }
}
