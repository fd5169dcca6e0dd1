// Stand-in for Unity's prefab and scene handling: not Unity. Clone copies a GameObject with its components and
// children, as Instantiate does (serialized fields copied, references inside the copy pointing at the copy). Fill gives
// the empty serialized fields of a built object what the editor would have set, as the views file says.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The views file (Resources/views.txt beside the game), the data that Unity keeps in prefabs and the scene.
    /// A line a fact: `prefab NAME: Component, ...` (a prefab that Resources.Load builds), `object TYPE: Component, ...`
    /// (a scene object; `object TYPE inactive` starts hidden), `extra TYPE: ...` and `extra TYPE.field: ...` (components
    /// that an object made for such a field also carries), `length TYPE.field: N` (an array's length),
    /// `options TYPE.field: a | b` (a dropdown's options), `text TYPE.field: words` (the label the scene gives it),
    /// `empty TYPE` (fields of that type stay empty), `link TYPE.field: OBJECT` (the field points at that scene object's
    /// component), `onclick TYPE.field: Method` (what a scene object's button does, wired by the host), `hidden TYPE.field`
    /// (the object made for the field starts hidden), `value TYPE.field: N` (the value the scene gives the field).</summary>
    public static class Views
    {
        static List<(string kind, string key, string[] values)> lines;

        public static IEnumerable<(string key, string[] values)> All(string kind)
        {
            lines ??= File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "views.txt"))
                .Select(l => l.Trim()).Where(l => l != "" && !l.StartsWith("#"))
                .Select(l =>
                {
                    string head = l.Split(':')[0].Trim();
                    string rest = l.Contains(':') ? l.Substring(l.IndexOf(':') + 1) : "";
                    string[] words = head.Split(' ', 2);
                    char separator = words[0] == "options" ? '|' : ',';
                    return (words[0], words.Length > 1 ? words[1].Trim() : "",
                        rest.Split(separator).Select(s => s.Trim()).Where(s => s != "").ToArray());
                }).ToList();
            return lines.Where(l => l.kind == kind).Select(l => (l.key, l.values));
        }

        public static string[] Get(string kind, string key) => All(kind).Where(l => l.key == key).Select(l => l.values).FirstOrDefault();
    }

    public static class Prefabs
    {
        internal static GameObject NewAsset(string name)
        {
            var go = new GameObject(name) { isAsset = true };
            GameObject.scene.Remove(go);
            return go;
        }

        /// <summary>A component type of the stand-in or the game, by its (full) name.</summary>
        public static Type FindType(string name) => AppDomain.CurrentDomain.GetAssemblies()
            .Select(a => a.GetType(name) ?? a.GetType("UnityEngine." + name) ?? a.GetType("UnityEngine.UI." + name))
            .FirstOrDefault(t => t != null) ?? throw new ArgumentException("No type " + name);

        /// <summary>The fields that the editor sets: public or [SerializeField], not [HideInInspector], of the game's classes.</summary>
        public static IEnumerable<FieldInfo> SerializedFields(Type type, bool shownOnly = false)
        {
            for (Type t = type; t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsNotSerialized && !f.IsInitOnly
                        && !(shownOnly && f.IsDefined(typeof(HideInInspector))))
                        yield return f;
        }

        /// <summary>Adds the components that the views file names for an object made for this type or field.</summary>
        public static void AddExtras(GameObject go, Type type, string field = null)
        {
            var names = new List<string>();
            for (Type t = type; t != null; t = t.BaseType)
                names.AddRange(Views.Get("extra", t.Name) ?? new string[0]);
            if (field != null) names.AddRange(Views.Get("extra", field) ?? new string[0]);
            foreach (string name in names)
            {
                Type extra = FindType(name);
                if (go.GetComponent(extra) == null) go.AddComponent(extra);
            }
        }

        /// <summary>Fills the empty fields of every component of the object that the editor would have set: a scene
        /// object where the lookup has one (for the field's type and `Owner.field`), else a child object carrying the UI element (or component), a blank sprite
        /// or clip; arrays as long as the views file says, lists created.</summary>
        public static void Fill(GameObject go, Func<Type, string, Object> lookup, int depth = 5)
        {
            foreach (Component c in go.components.ToList())
                foreach (FieldInfo f in SerializedFields(c.GetType(), shownOnly: true))
                {
                    string key = f.DeclaringType.Name + "." + f.Name;
                    if (Views.Get("value", key) is string[] set) f.SetValue(c, Convert.ChangeType(set[0], f.FieldType, System.Globalization.CultureInfo.InvariantCulture));
                    object value = f.GetValue(c);
                    Type element = f.FieldType.IsArray && f.FieldType.GetArrayRank() == 1 ? f.FieldType.GetElementType()
                        : f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>) ? f.FieldType.GetGenericArguments()[0] : null;
                    if (f.FieldType.IsArray && element != null && typeof(Object).IsAssignableFrom(element))
                    {
                        // the scene's length wins over the field's initializer, as Unity's serialized data does
                        string[] length = Views.Get("length", key);
                        var array = value != null && (length == null || ((Array)value).Length == int.Parse(length[0])) ? (Array)value
                            : Array.CreateInstance(element, int.Parse((length ?? new[] { "0" })[0]));
                        for (int i = 0; i < array.Length; i++)
                            if (array.GetValue(i) == null) array.SetValue(Make(go, element, f.Name + i, key, lookup, depth), i);
                        f.SetValue(c, array);
                    }
                    else if (element != null && !element.IsArray && value == null)
                        f.SetValue(c, f.FieldType.IsArray ? Array.CreateInstance(element, 0) : Activator.CreateInstance(f.FieldType));
                    else if (value == null && typeof(Object).IsAssignableFrom(f.FieldType))
                        f.SetValue(c, Make(go, f.FieldType, f.Name, key, lookup, depth));
                    if (f.GetValue(c) is UI.Dropdown dropdown && dropdown.options.Count == 0 && Views.Get("options", key) is string[] options)
                        dropdown.options.AddRange(options.Select(o => new UI.Dropdown.OptionData(o)));
                }
        }

        static Object Make(GameObject parent, Type type, string name, string field, Func<Type, string, Object> lookup, int depth)
        {
            if (lookup?.Invoke(type, field) is Object found) return found;
            if (type == typeof(Sprite)) return new Sprite(name);
            if (type == typeof(AudioClip)) return new AudioClip(name);
            if (type == typeof(Texture2D)) return new Texture2D { name = name };
            if (depth == 0 || type.IsAbstract || Views.Get("empty", type.Name) != null
                || !(type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))) return null;
            var child = new GameObject(name) { isAsset = parent.isAsset };
            if (parent.isAsset) GameObject.scene.Remove(child);
            child.transform.SetParent(parent.transform, false);
            Component made = type == typeof(GameObject) || typeof(Transform).IsAssignableFrom(type) ? child.transform : child.AddComponent(type);
            AddExtras(child, type, field);
            if (made is UI.Button || made is UI.Toggle || made is UI.Dropdown)
            {
                var label = new GameObject("Text") { isAsset = parent.isAsset };
                if (parent.isAsset) GameObject.scene.Remove(label);
                label.transform.SetParent(child.transform, false);
                label.AddComponent<UI.Text>();
            }
            if (Views.Get("text", field) is string[] text) child.GetComponentInChildren<UI.Text>().text = string.Join(", ", text);
            if (Views.Get("hidden", field) != null) child.SetActive(false);
            Fill(child, lookup, depth - 1);
            return type == typeof(GameObject) ? child : made;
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
