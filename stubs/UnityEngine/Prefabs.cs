// Stand-in for Unity's prefab handling: not Unity. Clone copies a GameObject with its components and children,
// as Instantiate does (serialized fields copied, references inside the copy pointing at the copy). Fill gives the
// empty serialized fields of a built object what the editor would have set: UI elements get child objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Prefabs
    {
        internal static GameObject NewAsset(string name)
        {
            var go = new GameObject(name) { isAsset = true };
            GameObject.scene.Remove(go);
            return go;
        }

        /// <summary>A component type of the stand-in or the game, by its name.</summary>
        public static Type FindType(string name) => AppDomain.CurrentDomain.GetAssemblies()
            .Select(a => a.GetType(name)).FirstOrDefault(t => t != null && typeof(Component).IsAssignableFrom(t))
            ?? throw new ArgumentException("No component type " + name);

        /// <summary>The fields that the editor keeps: public or [SerializeField], of the game's own classes.</summary>
        public static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsNotSerialized && !f.IsInitOnly)
                        yield return f;
        }

        /// <summary>Fills the empty fields of every component of the object: a scene reference where the lookup
        /// has one, else a child object carrying a UI element (or component), a blank sprite or clip.</summary>
        public static void Fill(GameObject go, Func<Type, Object> lookup, int depth = 3)
        {
            foreach (Component c in go.components.ToList())
                foreach (FieldInfo f in SerializedFields(c.GetType()))
                {
                    object value = f.GetValue(c);
                    if (f.FieldType.IsArray && value is Array array && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
                    {
                        for (int i = 0; i < array.Length; i++)
                            if (array.GetValue(i) == null) array.SetValue(Make(go, f.FieldType.GetElementType(), f.Name + i, lookup, depth), i);
                    }
                    else if (value == null && typeof(Object).IsAssignableFrom(f.FieldType))
                        f.SetValue(c, Make(go, f.FieldType, f.Name, lookup, depth));
                    else if (value == null && f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
                        f.SetValue(c, Activator.CreateInstance(f.FieldType));
                }
        }

        static Object Make(GameObject parent, Type type, string name, Func<Type, Object> lookup, int depth)
        {
            if (lookup?.Invoke(type) is Object found) return found;
            if (type == typeof(Sprite)) return new Sprite(name);
            if (type == typeof(AudioClip)) return new AudioClip(name);
            if (depth == 0 || type.IsAbstract || !(type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))) return null;
            var child = new GameObject(name) { isAsset = parent.isAsset };
            if (parent.isAsset) GameObject.scene.Remove(child);
            child.transform.SetParent(parent.transform, false);
            if (type == typeof(GameObject)) return child;
            Component made = typeof(Transform).IsAssignableFrom(type) ? child.transform : child.AddComponent(type);
            Fill(child, lookup, depth - 1);
            return made;
        }

        /// <summary>Instantiate: a copy of the object and its children at the scene's root, awoken if active.</summary>
        internal static GameObject Clone(GameObject original, Transform parent)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyHierarchy(original, map);
            foreach (var pair in map.ToList())
                if (pair.Key is Component from && !(from is Transform))
                    foreach (FieldInfo f in SerializedFields(from.GetType()).Concat(StandInFields(from.GetType())))
                        f.SetValue(pair.Value, CopyValue(f.GetValue(from), map, 10));
            copy.transform.SetParent(parent, false);
            if (copy.activeInHierarchy) Frame.ActivationChanged(copy, true);
            return copy;
        }

        // The public fields of the stand-in's own components (Text.text, Image.sprite, ...).
        static IEnumerable<FieldInfo> StandInFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
                if (t.Assembly == typeof(Object).Assembly)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                        if (!f.IsInitOnly) yield return f;
        }

        static GameObject CopyHierarchy(GameObject original, Dictionary<object, object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag, layer = original.layer };
            if (!original.activeSelf) copy.SetActive(false);
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            ((RectTransform)copy.transform).sizeDelta = ((RectTransform)original.transform).sizeDelta;
            foreach (Component c in original.components.Skip(1))
            {
                var made = (Component)Activator.CreateInstance(c.GetType());
                made.gameObject = copy;
                if (c is Behaviour b) ((Behaviour)made).enabled = b.enabled;
                copy.components.Add(made);
                map[c] = made;
            }
            foreach (Transform child in original.transform.children.ToList())
                CopyHierarchy(child.gameObject, map).transform.SetParent(copy.transform, false);
            return copy;
        }

        static object CopyValue(object value, Dictionary<object, object> map, int depth)
        {
            switch (value)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out object inCopy) ? inCopy : o;
                case string _: return value;
                case Array a:
                    var arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) arr.SetValue(CopyValue(a.GetValue(i), map, depth), i);
                    return arr;
                case IList list when value.GetType().IsGenericType:
                    var copy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list) copy.Add(CopyValue(item, map, depth));
                    return copy;
            }
            Type type = value.GetType();
            if (type.IsValueType || !type.IsSerializable || depth == 0 || type.Assembly == typeof(object).Assembly || value is Delegate) return value;
            if (map.TryGetValue(value, out object done)) return done;
            object made = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
            map[value] = made;
            foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsNotSerialized) f.SetValue(made, CopyValue(f.GetValue(value), map, depth - 1));
            return made;
        }
    }
}
