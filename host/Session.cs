/*
 * Runs text commands against the scene and writes out what a player would see change. Run splits a
 * line into words and hands them to one action, such as Call, Click, Set, Hover, Key or Mouse, or
 * steps frames directly. Run records any exception in Frame.exceptions instead of letting it
 * escape, then flushes queued destroys, steps one more frame if a scene has just loaded, and
 * prints. Most actions find their target by passing a dotted path through Resolve and Index, then
 * step one frame so the game's Update and coroutines can react before Print. Print keeps two
 * memories across calls, one for screen activity and one for label text, so it writes only
 * differences.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The player at the keyboard: runs input lines against the scene and prints what the player reads (the screens shown
/// or hidden, and the texts, sliders, toggles and dropdown choices of active UI objects that changed). Lines: `call Class.Method args` (what a scene button does), `click Path` (a button's
/// onClick, a toggle flipped), `set Path value` (a dropdown, toggle, slider or input field), `hover Path` (the pointer
/// enters it), `key F5`, `mouse X Y` (a left click at a world point), `frames N`, `seed N`. A path is a scene object's
/// script, then fields, `[i]` (array, list or child) and component names: `MenuWindow.SavingScreen.grid[0].SaveBox`.
/// </summary>
public class Session
{
    readonly TextWriter output;
    /// <summary>
    /// Holds the last printed text of each component. A component is added only once its text is
    /// first printed, which lets Print tell a change from a repeat.
    /// </summary>
    readonly Dictionary<Component, string> shown = new Dictionary<Component, string>();
    /// <summary>
    /// Holds the last known activeInHierarchy of each screen object. An object missing from this
    /// map counts as hidden, so a screen that is active at its first Print is reported as shown.
    /// </summary>
    readonly Dictionary<GameObject, bool> visible = new Dictionary<GameObject, bool>();

    public Session(TextWriter output)
    {
        this.output = output;
    }

    /// <summary>Runs one input line, then prints what changed.</summary>
    public void Run(string line)
    {
        line = line.Trim();
        // Blank lines and lines starting with # are skipped without an echo, so a script can carry
        // its own comments.
        if (line == "" || line.StartsWith("#")) return;
        output.WriteLine("> " + line);
        // A quoted string stays one word, so `set Box.input "a b"` gives set, Box.input and a b. A
        // missing word throws IndexOutOfRangeException, which the catch below reports.
        string[] words = Tokens(line);
        try
        {
            switch (words[0])
            {
                case "call": Call(words[1], words.Skip(2).ToArray()); break;
                case "click": Click(Resolve(words[1])); break;
                // The remaining words are rejoined with single spaces, so an unquoted value loses
                // any runs of extra spaces.
                case "set": Set(Resolve(words[1]), string.Join(" ", words.Skip(2))); break;
                case "hover": Hover(Resolve(words[1])); break;
                // Parsing ignores case, so `key f5` works.
                case "key": Key((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true)); break;
                case "mouse": Mouse(Number(words[1]), Number(words[2])); break;
                // The axis value lasts one frame, because Input.EndFrame clears the axes at the
                // end of the step.
                case "wheel": Input.SetAxis("Mouse ScrollWheel", Number(words[1])); Frame.Step(); break;
                // Stepping stops early once Application.Quit has been requested.
                case "frames": for (int i = int.Parse(words[1]); i > 0 && !Application.quitRequested; i--) Frame.Step(); break;
                case "seed": UnityEngine.Random.InitState(int.Parse(words[1])); break;
                default: output.WriteLine("Unknown command: " + words[0]); break;
            }
        }
        catch (Exception e)
        {
            // Methods invoked through reflection wrap what they throw in
            // TargetInvocationException, so the inner exception is unwrapped to record the game's
            // own exception.
            Frame.exceptions.Add(e is TargetInvocationException t ? t.InnerException : e);
            output.WriteLine("Exception: " + (e is TargetInvocationException t2 ? t2.InnerException : e));
        }
        // Destroys queued by the command are carried out before printing, even when the command
        // failed before it could step a frame.
        Frame.Flush();
        if (Scene.loaded) Frame.Step();
        Print();
    }

    /// <summary>Prints the screens shown or hidden and the text of every active UI label that changed since it was last printed.</summary>
    public void Print()
    {
        Scene.loaded = false;
        // Screens are the scene objects that have any Graphic below them, plus every descendant
        // whose name ends in Screen, Window, Box or Panel. For example, SavingScreen matches but
        // ScreenTitle does not.
        var screens = Scene.objects.Values.Where(c => c && c.GetComponentsInChildren<Graphic>(true).Length != 0).Select(c => c.gameObject)
            .Concat(Scene.objects.Values.Where(c => c).SelectMany(c => c.GetComponentsInChildren<Transform>(true)).Select(t => t.gameObject)
            .Where(g => Regex.IsMatch(g.name, "(Screen|Window|Box|Panel)$")));
        // Distinct is needed because one object can come through both branches of the query.
        foreach (GameObject go in screens.Distinct())
        {
            bool active = go.activeInHierarchy;
            // When a state was recorded earlier, any change is printed. Otherwise only an active
            // object is printed, so a panel that is hidden at its first Print prints nothing but
            // is recorded as false.
            if (visible.TryGetValue(go, out bool was) ? was != active : active) output.WriteLine((active ? "[shown] " : "[hidden] ") + PathOf(go.transform));
            visible[go] = active;
        }
        foreach (GameObject go in UnityEngine.Object.FindObjectsOfType(typeof(GameObject)).Cast<GameObject>())
            foreach (Component c in go.GetComponents<Component>())
            {
                // The first matching type decides the text. A slider value of 0.333 gives 0.33 and
                // 2 gives 2. A dropdown with no options, and any other component, gives null and
                // is skipped.
                string text = c is Text t ? t.text : c is TMPro.TextMeshProUGUI m ? m.text : c is InputField f ? f.text
                    : c is Slider s ? s.value.ToString("0.##", CultureInfo.InvariantCulture) : c is Toggle o ? (o.isOn ? "[x]" : "[ ]")
                    : c is Dropdown d && d.options.Count != 0 ? d.options[d.value].text : null;
                // A component never printed before is skipped while its text is empty and is not
                // recorded. Once a component has printed non-empty text, a later empty text counts
                // as a change and is printed.
                if (text == null || (shown.TryGetValue(c, out string before) ? before == text : text == "")) continue;
                shown[c] = text;
                Collider2D clickable = go.GetComponentInParent<Collider2D>();
                // Adds the position of the nearest Collider2D on the object or a parent, to use
                // with `mouse X Y`. A position of 3.14 prints as 3.1, and 2 prints as 2.
                string at = clickable == null ? "" : FormattableString.Invariant($" (at {clickable.transform.position.x:0.#} {clickable.transform.position.y:0.#})");
                output.WriteLine(PathOf(go.transform) + at + ": " + text.Replace("\n", " / "));
            }
    }

    /// <summary>
    /// The path stops at the root or just below an object named Canvas, so Canvas/Menu/Title prints
    /// as Menu/Title.
    /// </summary>
    static string PathOf(Transform t) => t.parent == null || t.parent.name == "Canvas" ? t.name : PathOf(t.parent) + "/" + t.name;

    static string[] Tokens(string line) => Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray();

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    void Call(string target, string[] args)
    {
        // The last dot splits the method name from the owner path, so MenuWindow.SavingScreen.Save
        // calls Save on MenuWindow.SavingScreen. A target with no dot makes Substring throw, and
        // Run reports it.
        int dot = target.LastIndexOf('.');
        object owner = Resolve(target.Substring(0, dot), allowStatic: true);
        Type type = owner as Type ?? owner.GetType();
        // Takes the first public method whose name and parameter count match. Which of two
        // same-count overloads wins depends on reflection order.
        MethodInfo method = type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
            .FirstOrDefault(m => m.Name == target.Substring(dot + 1) && m.GetParameters().Length == args.Length)
            ?? throw new ArgumentException("No method " + target + " taking " + args.Length + " arguments");
        object[] values = method.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray();
        object result = method.Invoke(owner is Type ? null : owner, values);
        // A returned IEnumerator would otherwise never run, so it is started as a coroutine when
        // the owner is a MonoBehaviour. A static method's enumerator is dropped.
        if (result is IEnumerator routine && owner is MonoBehaviour behaviour) behaviour.StartCoroutine(routine);
        Frame.Step();
    }

    /// <summary>
    /// Enums are parsed by name with case sensitivity. Other types go through ChangeType with the
    /// invariant culture, so 1.5 parses the same under any locale.
    /// </summary>
    static object Convert(string word, Type type) =>
        type == typeof(string) ? word : type.IsEnum ? Enum.Parse(type, word) : System.Convert.ChangeType(word, type, CultureInfo.InvariantCulture);

    void Click(object target)
    {
        var go = target as GameObject ?? (target as Component)?.gameObject;
        // An inactive target prints a note and returns without stepping a frame.
        if (go == null || !go.activeInHierarchy)
        {
            output.WriteLine("(not shown)");
            return;
        }
        Selectable control = target as Selectable ?? go.GetComponent<Selectable>();
        if (control != null && !control.interactable)
        {
            output.WriteLine("(not available)");
            return;
        }
        // A button only acts through its onClick listeners, and a toggle is flipped. Anything else
        // gets OnPointerClick with blank event data on each handler of its object.
        if (control is Button button && button.onClick.GetListenerCount() == 0) output.WriteLine("(nothing happens: `call` what the scene wires it to)");
        else if (control is Button wired) wired.onClick.Invoke();
        else if (control is Toggle toggle) toggle.isOn = !toggle.isOn;
        else foreach (IPointerClickHandler handler in go.GetComponents<IPointerClickHandler>()) handler.OnPointerClick(new PointerEventData());
        Frame.Step();
    }

    void Set(object target, string value)
    {
        switch (target)
        {
            // A dropdown takes an option index, so 2 picks the third option. bool.Parse accepts
            // true or false in any case. Any other type throws, and Run reports it without a frame
            // passing.
            case Dropdown d: d.value = int.Parse(value); break;
            case Toggle t: t.isOn = bool.Parse(value); break;
            case Slider s: s.value = Number(value); break;
            case InputField f: f.text = value; break;
            default: throw new ArgumentException("Cannot set " + target);
        }
        Frame.Step();
    }

    void Hover(object target)
    {
        // A target that is neither a GameObject nor a Component makes this cast throw.
        var go = target as GameObject ?? ((Component)target).gameObject;
        foreach (IPointerEnterHandler handler in go.GetComponents<IPointerEnterHandler>()) handler.OnPointerEnter(new PointerEventData());
        Frame.Step();
    }

    // A left click at a map point; in Unity a window over the map (the combat screen among them) takes it first
    static void Mouse(float x, float y)
    {
        // Flags the pointer as over UI while a window above the map is open, so game code that
        // checks this flag ignores the click. The flag is cleared after the frame so later frames
        // are not blocked.
        EventSystem.current.pointerOverUI = UIStatus.mapWindowOpen || UIStatus.operationWindowOpen || UIStatus.utilityWindowOpen;
        Input.Click(0, new Vector3(x, y, 0));
        Frame.Step();
        EventSystem.current.pointerOverUI = false;
    }

    void Key(KeyCode key)
    {
        // GetKeyDown is true for this one frame only; the key stays held until the Release after
        // the step.
        Input.Press(key);
        Frame.Step();
        Input.Release(key);
    }

    /// <summary>A scene object, then fields or properties, `[i]` and component names on the way.</summary>
    static object Resolve(string path, bool allowStatic = false)
    {
        // Splits on dots that are not inside brackets, so A.grid[0].SaveBox gives A, grid[0] and
        // SaveBox.
        string[] parts = Regex.Split(path, @"\.(?![^\[]*\])");
        // The bracket suffix is removed for the scene lookup and then applied by Index below.
        object current = Scene.Find(Regex.Replace(parts[0], @"\[.*", ""));
        // A name missing from the scene is looked up as a type, for static calls, only when the
        // whole path is one name.
        if (current == null && allowStatic && parts.Length == 1) return Prefabs.FindType(parts[0]);
        if (current == null) throw new ArgumentException("No scene object " + parts[0]);
        current = Index(current, parts[0]);
        foreach (string part in parts.Skip(1))
        {
            string name = Regex.Replace(part, @"\[.*", "");
            Type type = current.GetType();
            // Fields are found even when non-public; properties only when public. Failing both,
            // the part is taken as the type name of a component on the current object.
            FieldInfo field = type.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            PropertyInfo property = field == null ? type.GetProperty(name) : null;
            GameObject go = current as GameObject ?? (current as Component)?.gameObject;
            object next = field != null ? field.GetValue(current) : property != null ? property.GetValue(current)
                : go?.GetComponents<Component>().FirstOrDefault(c => c.GetType().Name == name);
            current = Index(next ?? throw new ArgumentException("Nothing at " + part + " in " + path), part);
        }
        return current;
    }

    static object Index(object value, string part)
    {
        // Several indexes apply in order, as in grid[0][2]. Lists give their element, while
        // components and GameObjects give a child Transform, which later component names can still
        // resolve from.
        foreach (Match m in Regex.Matches(part, @"\[(\d+)\]"))
        {
            int i = int.Parse(m.Groups[1].Value);
            value = value is IList list ? list[i] : value is Component c ? c.transform.GetChild(i) : value is GameObject g ? g.transform.GetChild(i)
                : throw new ArgumentException("Cannot index " + part);
        }
        return value;
    }
}
