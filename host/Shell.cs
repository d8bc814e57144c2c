/*
 * Runs typed commands against the running scene. Start seeds and resets Engine, registers the
 * scene builders and loads one build index. Do then takes one line at a time: the first word picks
 * the command, and the rest names an object, a slider, an axis, a Type.Method or a value path.
 * Objects are found by name through Scenes.Find and components by type name through First, both of
 * which prefer active matches. Get follows a dotted path by reflection, and Format turns the
 * result into text.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The typed commands: what Unity and the player's fingers do.
public static class Shell
{
    public static void Start(int buildIndex, int seed)
    {
        Engine.Reset(seed);
        Scenes.Register();
        Engine.LoadScene(buildIndex);
    }

    public static void Do(string line)
    {
        line = line.Trim();
        // Blank lines and lines starting with # are skipped.
        if (line.Length == 0 || line.StartsWith("#")) return;
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Everything after the command word, inner spaces kept, so press and release can name an
        // object whose name contains spaces.
        string rest = line.Substring(words[0].Length).Trim();
        switch (words[0])
        {
            case "run":
                // Seconds become whole frames. With a FrameTime of 0.02, for example, "run 1"
                // steps 50 times, and a time under half a frame steps none.
                int frames = (int)Math.Round(Number(words[1]) / Engine.FrameTime);
                for (int i = 0; i < frames; i++) Engine.Step();
                break;
            case "click":
                // The words after the target are joined again with single spaces to form the one
                // argument.
                Click(words[1], words.Length > 2 ? string.Join(" ", words.Skip(2)) : null);
                break;
            case "press":
            case "release":
                GameObject button = Scenes.Find(rest);
                if (button == null) { Console.WriteLine("no object named " + rest); break; }
                button.GetComponent<Selectable>().SetHeld(words[0] == "press");
                break;
            case "slide":
                // The last word is the value and everything before it is the slider's name, as in
                // "slide ScrollSound 50".
                string sliderName = rest.Substring(0, rest.LastIndexOf(' '));
                GameObject slider = Scenes.Find(sliderName);
                if (slider == null) { Console.WriteLine("no object named " + sliderName); break; }
                slider.GetComponent<Slider>().value = Number(words[words.Length - 1]);
                break;
            case "axis":
                Input.SetAxis(rest.Substring(0, rest.LastIndexOf(' ')), Number(words[words.Length - 1]));
                break;
            case "show":
                Console.WriteLine("scene " + Engine.BuildIndex + " timeScale " + Time.timeScale + " quality " + QualitySettings.currentLevel);
                foreach (Text text in Scenes.All<Text>())
                    if (text.isActiveAndEnabled && text.text.Length > 0) Console.WriteLine(text.name + ": " + text.text);
                break;
            case "get":
                Console.WriteLine(Format(Get(words[1])));
                break;
            case "prefs":
                foreach (var pair in PlayerPrefs.All) Console.WriteLine(pair.Key + " = " + Format(pair.Value));
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    /// <summary>
    /// Invariant culture, so a decimal point parses the same on any locale.
    /// </summary>
    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    /// <summary>
    /// Matches the exact class name, not base classes, and prefers an active component; otherwise
    /// returns the first inactive one, or null with a message.
    /// </summary>
    static Component First(string typeName)
    {
        Component found = null;
        foreach (Component c in Scenes.All<Component>())
        {
            if (c.GetType().Name != typeName) continue;
            if (c.gameObject.activeInHierarchy) return c;
            if (found == null) found = c;
        }
        if (found == null) Console.WriteLine("no " + typeName + " in the scene");
        return found;
    }

    // As a UI button's On Click calls a public method with its one argument.
    static void Click(string target, string argument)
    {
        // Splits at the first dot into the type name and the method name.
        int dot = target.IndexOf('.');
        Component c = First(target.Substring(0, dot));
        if (c == null) return;
        MethodInfo m = c.GetType().GetMethod(target.Substring(dot + 1));
        if (m == null)
        {
            Console.WriteLine("no public method " + target);
            return;
        }
        ParameterInfo[] p = m.GetParameters();
        // Only the first parameter is supplied, converted from text; "click Type.Method 3", for
        // example, passes 3 to an int parameter.
        object[] args = p.Length == 0 ? null : new object[] { Convert.ChangeType(argument, p[0].ParameterType, CultureInfo.InvariantCulture) };
        try
        {
            m.Invoke(c, args);
        }
        catch (TargetInvocationException e)
        {
            // An exception thrown inside the method is printed, so the shell keeps reading lines.
            Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
        }
    }

    // One value, as the inspector shows it: Type.field.field...
    public static object Get(string path)
    {
        // Reads a path such as "MainStop.AllObj_SellectPlayer[6]": it finds the component, then
        // reads one member per step, private ones included. At each class it checks fields before
        // properties and moves up to base classes until one matches.
        string[] names = path.Split('.');
        object value = First(names[0]);
        for (int i = 1; i < names.Length && value != null; i++)
        {
            Type type = value.GetType();
            int index = -1;
            string name = names[i];
            if (name.EndsWith("]"))
            {
                index = int.Parse(name.Substring(name.IndexOf('[') + 1).TrimEnd(']'));
                name = name.Substring(0, name.IndexOf('['));
            }
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            FieldInfo f = null;
            PropertyInfo p = null;
            for (Type t = type; t != null && f == null && p == null; t = t.BaseType)
            {
                f = t.GetField(name, all | BindingFlags.DeclaredOnly);
                p = f == null ? t.GetProperty(name, all | BindingFlags.DeclaredOnly) : null;
            }
            // Failures come back as a message string, which Format prints like any other value.
            if (f == null && p == null) return "no " + name + " in " + type.Name;
            value = f != null ? f.GetValue(value) : p.GetValue(value);
            // An index past the end returns a message instead of reading the list.
            if (index >= 0 && index >= ((IList)value).Count) return "no " + names[i] + " in " + type.Name;
            if (index >= 0) value = ((IList)value)[index];
        }
        return value;
    }

    public static string Format(object value)
    {
        // Uses Unity's null check, so a destroyed object prints as null.
        if (value == null || value is UnityEngine.Object && !(UnityEngine.Object)value) return "null";
        if (value is float) return ((float)value).ToString(CultureInfo.InvariantCulture);
        // Unity objects print their name, not their contents.
        if (value is UnityEngine.Object) return ((UnityEngine.Object)value).name;
        if (value is IEnumerable && !(value is string))
            return "[" + string.Join(", ", ((IEnumerable)value).Cast<object>().Select(Format)) + "]";
        return value.ToString();
    }
}
