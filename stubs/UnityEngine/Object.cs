// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform, RectTransform): not Unity, only what the game's scripts call. GameObjects hold components and
// children; the frame loop that drives them is in Frame.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; } = "";
        internal bool destroyed;
        /// <summary>A loaded prefab (Resources.Load) is an asset: outside the scene, never awoken.</summary>
        internal bool isAsset;

        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && !this;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        /// <summary>
        /// Only GameObjects and components can be copied here; Unity's Instantiate also copies
        /// other kinds of Object.
        /// </summary>
        public static Object Instantiate(Object original) => original switch
        {
            GameObject go => Prefabs.Clone(go, null),
            Component c => Prefabs.Clone(c.gameObject, null).GetComponent(c.GetType()),
            null => throw new ArgumentException("The Object you want to instantiate is null."),
            _ => throw new ArgumentException("Cannot instantiate " + original.GetType().Name),
        };
        public static Object Instantiate(Object original, Transform parent)
        {
            Object copy = Instantiate(original);
            (copy as GameObject ?? (copy as Component).gameObject).transform.SetParent(parent, false);
            return copy;
        }
        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Instantiate((Object)original, parent);

        public static void Destroy(Object obj)
        {
            if (!obj) return;
            Frame.QueueDestroy(obj);
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            IEnumerable<Object> all = type == typeof(GameObject)
                ? GameObject.scene.Where(g => g.activeInHierarchy)
                : GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType);
            Object[] found = all.ToArray();
            var typed = Array.CreateInstance(type, found.Length);
            Array.Copy(found, typed, found.Length);
            return (Object[])typed;
        }
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectsOfType(typeof(T)).FirstOrDefault();
    }

    public sealed class GameObject : Object
    {
        /// <summary>Every GameObject of the scene, in creation order.</summary>
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform here, where Unity gives a plain GameObject a plain
            // Transform.
            components.Add(new RectTransform { gameObject = this });
            scene.Add(this);
        }
        public GameObject(string name, params Type[] types) : this(name)
        {
            foreach (Type t in types) AddComponent(t);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !isAsset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) Frame.ActivationChanged(this, activeInHierarchy);
        }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (c is Behaviour b && activeInHierarchy) Frame.Wake(b);
            return c;
        }
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        /// <summary>The object's own component (even while it is hidden, as the game's code relies on), else an active child's.</summary>
        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponent<T>() is T own ? own
            : GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            Collect(this, found, includeInactive);
            return found.ToArray();
        }
        static void Collect<T>(GameObject go, List<T> found, bool includeInactive)
        {
            if (!includeInactive && !go.activeInHierarchy && !go.isAsset) return;
            found.AddRange(go.components.OfType<T>());
            foreach (Transform child in go.transform.children.ToList()) Collect(child.gameObject, found, includeInactive);
        }

        public bool CompareTag(string tag) => this.tag == tag;

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (t.gameObject.GetComponent<T>() is T found) return found;
            return default;
        }

        /// <summary>The active GameObject of that name (or path "a/b").</summary>
        public static GameObject Find(string name)
        {
            if (name == null) return null;
            string leaf = name.Split('/').Last();
            return scene.FirstOrDefault(g => g.name == leaf && g.activeInHierarchy && !g.destroyed
                && (!name.Contains('/') || PathOf(g).EndsWith(name)));
        }
        static string PathOf(GameObject g) => g.transform.parent == null ? g.name : PathOf(g.transform.parent.gameObject) + "/" + g.name;

        /// <summary>
        /// An undefined tag simply finds nothing here and gives null, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => scene.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject?.name ?? ""; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => gameObject.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken, started;
        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (awoken && gameObject.activeInHierarchy) Frame.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }
        public bool isActiveAndEnabled => isEnabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Frame.StartCoroutine(this, routine);
        public Coroutine StartCoroutine(string methodName) =>
            Frame.StartCoroutine(this, (IEnumerator)Frame.Method(GetType(), methodName).Invoke(this, null));
        public void StopCoroutine(Coroutine routine) => Frame.StopCoroutines(this, routine);
        public void StopAllCoroutines() => Frame.StopCoroutines(this, null);
        public void Invoke(string methodName, float time) => Frame.AddInvoke(this, methodName, time, -1);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Frame.AddInvoke(this, methodName, time, repeatRate);
        public void CancelInvoke() => Frame.CancelInvokes(this, null);
        public void CancelInvoke(string methodName) => Frame.CancelInvokes(this, methodName);
        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get => parentTransform;
            set => SetParent(value, true);
        }
        public Vector3 position
        {
            // The world position is the parents' positions added up; unlike Unity, their rotation
            // and scale are ignored.
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }
        /// <summary>
        /// The rotation is only the local one here, where Unity combines it with the parents'
        /// rotations.
        /// </summary>
        public Quaternion rotation { get => localRotation; set => localRotation = value; }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Transform root => parentTransform == null ? this : parentTransform.root;

        public void SetParent(Transform newParent) => SetParent(newParent, true);
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (newParent == parentTransform) return;
            Vector3 world = position;
            bool wasActive = gameObject.activeInHierarchy;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            // Only the position is kept when worldPositionStays is true; Unity also keeps the
            // world rotation and scale.
            if (worldPositionStays) position = world;
            if (wasActive != gameObject.activeInHierarchy) Frame.ActivationChanged(gameObject, gameObject.activeInHierarchy);
        }
        public void SetAsFirstSibling() { if (parentTransform == null) return; parentTransform.children.Remove(this); parentTransform.children.Insert(0, this); }
        public void SetAsLastSibling() { if (parentTransform == null) return; parentTransform.children.Remove(this); parentTransform.children.Add(this); }
        /// <summary>
        /// This adds straight to localPosition, where Unity's default moves along the transform's
        /// own rotated axes.
        /// </summary>
        public void Translate(float x, float y, float z) => localPosition += new Vector3(x, y, z);
        public void Translate(Vector3 translation) => localPosition += translation;
        /// <summary>
        /// This matches only a direct child's exact name; Unity also accepts a path such as "a/b".
        /// </summary>
        public Transform Find(string n) => children.FirstOrDefault(c => c.name == n);
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        /// <summary>
        /// This is the same as localPosition, where Unity measures it from the anchors and pivot.
        /// </summary>
        public Vector2 anchoredPosition { get => localPosition; set => localPosition = value; }
    }

    public static class RectTransformUtility
    {
        /// <summary>The screen point in the rectangle's own space (screen and world are one to one here).</summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            // The camera and the rectangle's rotation, scale and pivot are ignored, and the result
            // is always true.
            localPoint = screenPoint - (Vector2)rect.position;
            return true;
        }
    }
}
