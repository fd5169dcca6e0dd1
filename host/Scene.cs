using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Unity's part in loading the game's one scene: under one Canvas, a GameObject for each scene object the code expects
/// (every MonoBehaviour that keeps a static instance, and the objects the views file names), their empty fields
/// filled the way the scene would (Prefabs.Fill with the views file), the buttons the scene wires (`onclick` lines) given
/// their action, the objects held inside another (`inside` lines) moved there, then Awake in the project's execution order.
/// </summary>
public static class Scene
{
    /// <summary>The scene objects by their script's type.</summary>
    public static readonly Dictionary<Type, Component> objects = new Dictionary<Type, Component>();
    /// <summary>Set by a build: the new scene's first frame (its Start messages) is still to run.</summary>
    public static bool loaded;

    // Script execution order: the main menu sets the game's texts first; the game master, which opens the start
    // screen, last.
    static readonly string[] first = { "StartScreen" }, last = { "Raiders" };

    public static void Build()
    {
        objects.Clear();
        Frame.sceneLoading = true;
        Transform canvas = new GameObject("Canvas", typeof(Canvas)).transform;
        var hidden = new List<GameObject>();
        var types = typeof(Raiders).Assembly.GetTypes().Where(t => typeof(MonoBehaviour).IsAssignableFrom(t)
            && t.GetField("instance", BindingFlags.Public | BindingFlags.Static)?.FieldType == t)
            .Select(t => (type: t, extras: new string[0], inactive: false)).ToList();
        foreach (var (key, extras) in Views.All("object"))
            types.Add((Prefabs.FindType(key.Split(' ')[0]), extras, key.EndsWith(" inactive")));
        types = types.GroupBy(t => t.type).Select(g => g.Last()).ToList(); // a singleton the views file names is its object
        foreach (var (type, extras, inactive) in types)
        {
            var go = new GameObject(type.Name);
            go.transform.SetParent(canvas, false);
            objects[type] = go.AddComponent(type);
            foreach (string extra in extras) go.AddComponent(Prefabs.FindType(extra));
            Prefabs.AddExtras(go, type);
            if (go.GetComponent<Camera>() != null) go.tag = "MainCamera";
            if (inactive) hidden.Add(go);
        }
        foreach (Component c in objects.Values.ToList()) Prefabs.Fill(c.gameObject, Lookup);
        foreach (var (key, method) in Views.All("onclick"))
        {
            Component owner = Find(key.Split('.')[0]);
            var button = (UnityEngine.UI.Button)owner.GetType().GetField(key.Split('.')[1]).GetValue(owner);
            MethodInfo action = owner.GetType().GetMethod(method[0], Type.EmptyTypes);
            button.onClick.AddListener(() => action.Invoke(owner, null));
        }
        foreach (var (key, holder) in Views.All("inside"))
            Part(key).SetParent(Part(key.Split('.')[0] + "." + holder[0]), false);
        foreach (GameObject go in hidden) go.SetActive(false);
        var order = objects.Values.Select(c => c.gameObject)
            .OrderBy(g => Array.IndexOf(first, g.name) >= 0 ? 0 : Array.IndexOf(last, g.name) >= 0 ? 2 : 1).ToList();
        Frame.LoadScene(order);
        loaded = true;
    }

    /// <summary>The scene object (or prefab) a field points at: the one the views file links it to, or the scene's object of its type.</summary>
    static UnityEngine.Object Lookup(Type type, string field)
    {
        if (Views.Get("link", field) is string[] link) return Find(link[0]) is Component target ? target.GetComponent(type) : Resources.Load(link[0]);
        return objects.TryGetValue(type, out Component c) ? c
            : objects.Values.SelectMany(o => o.GetComponents<Component>()).FirstOrDefault(o => !(o is Transform) && type.IsInstanceOfType(o));
    }

    /// <summary>What a scene object's field (`Type.field`) holds, as a place in the hierarchy.</summary>
    static Transform Part(string key)
    {
        Component owner = Find(key.Split('.')[0]);
        object value = owner.GetType().GetField(key.Split('.')[1]).GetValue(owner);
        return (value as GameObject)?.transform ?? ((Component)value).transform;
    }

    /// <summary>The scene object whose script has this name.</summary>
    public static Component Find(string typeName) => objects.FirstOrDefault(p => p.Key.Name == typeName).Value;
}
