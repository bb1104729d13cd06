// The example host: it does Unity's part. It builds the scene, runs the engine stand-in's frames and takes a
// player's typed commands, one a line, from standard input or from the file named on the command line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Fixed step of every engine frame: Wait turns seconds into a whole number of frames of this
    /// length, so 6.5 seconds runs 325 frames and 60.1 seconds runs 3005.
    /// </summary>
    public const float FrameTime = 0.02f;
    /// <summary>
    /// Last text seen at each object path, shared by every Texts call and never cleared here, so it
    /// outlives a new Start; Texts reports a path only when its text differs from the entry kept
    /// here.
    /// </summary>
    static readonly Dictionary<string, string> s_Texts = new Dictionary<string, string>();

    // A new world with the scene built; Random is seeded so that a session replays the same.
    public static void Start(int seed = 1)
    {
        // Seeding comes before the scene load, so any random draws made while the scene is built
        // come from the same sequence each time.
        UnityEngine.Random.InitState(seed);
        Engine.Scene = Scene.Build;
        Engine.LoadScene();
        // The list is dropped on purpose: this call records every text of the fresh scene as
        // already seen, so later output lists only what changed after the start.
        Texts();
    }

    public static void Wait(float seconds)
    {
        // Seconds under half a frame give no frames, and a negative time runs none because the
        // loop never starts.
        int frames = (int)Math.Round(seconds / FrameTime);
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame(FrameTime);
        }
    }

    // Object names joined by "/"; "Name[n]" is the n-th child of that name, "[n]" the n-th child.
    public static GameObject Find(string path)
    {
        // The search starts at the scene roots; each part of the path then narrows it to the
        // children of the object it matched.
        IEnumerable<Transform> level = Engine.Roots().Select(go => go.transform);
        Transform found = null;
        foreach (string part in path.Split('/'))
        {
            string name = part;
            int index = 0;
            // LastIndexOf keeps earlier brackets in the name, so "Row(Clone)[2]" gives name
            // "Row(Clone)" and index 2; "[]" or "[x]" makes int.Parse throw, which Run reports.
            int open = part.LastIndexOf('[');
            if (part.EndsWith("]") && open >= 0)
            {
                name = part.Substring(0, open);
                index = int.Parse(part.Substring(open + 1, part.Length - open - 2));
            }
            // An empty name matches any child, and Skip counts only siblings that match, from
            // zero; a negative index acts as zero. An empty path matches the first root.
            found = level.Where(t => name.Length == 0 || t.name == name).Skip(index).FirstOrDefault();
            if (found == null)
            {
                throw new ArgumentException("no object at " + path);
            }
            // The matched object's children become the level that the next part searches.
            level = Enumerable.Range(0, found.childCount).Select(found.GetChild);
        }
        return found.gameObject;
    }

    // What Unity would deliver by SendMessage; the argument is read as the receiving method's parameter.
    public static void Send(string path, string message, string arg = null)
    {
        GameObject go = Find(path);
        object value = null;
        // The first one-parameter method with the message's name, across all MonoBehaviours in
        // component order, only fixes how the argument is parsed; SendMessage does the call.
        MethodInfo method = go.GetComponents().OfType<MonoBehaviour>()
            .SelectMany(c => c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == 1);
        // With no argument, or no one-parameter method, null is sent and any argument given is not
        // used.
        if (arg != null && method != null)
        {
            Type type = method.GetParameters()[0].ParameterType;
            if (type == typeof(Vector2))
            {
                // "0.5,-1" gives (0.5, -1) in invariant culture; a value with no comma throws
                // IndexOutOfRangeException, which Run catches.
                string[] xy = arg.Split(',');
                value = new Vector2(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
            }
            else if (type == typeof(GameObject))
            {
                value = Find(arg);
            }
            else if (typeof(Component).IsAssignableFrom(type))
            {
                // A component argument is the path of an object, and the value is that object's
                // first component of the parameter's type, which may be null.
                value = Find(arg).GetComponent(type);
            }
            else
            {
                // A string the parameter type cannot take throws here, before anything is sent,
                // and Run reports it.
                value = Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
            }
        }
        go.SendMessage(message, value);
    }

    public static string Show(string path)
    {
        GameObject go = Find(path);
        StringBuilder text = new StringBuilder();
        text.AppendLine(path + (go.activeInHierarchy ? " (active)" : " (inactive)") + " at " + go.transform.position);
        foreach (Component component in go.GetComponents())
        {
            // Transforms are left out; their position is already in the header line.
            if (component is Transform)
            {
                continue;
            }
            text.Append("  " + component.GetType().Name + ":");
            // Public instance fields include those inherited from base classes.
            foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                text.Append(" " + field.Name + "=" + Value(field.GetValue(component)));
            }
            // DeclaredOnly limits this to a value property declared on the component's own class,
            // so a UIScrollBar, whose value is declared on UISlider, shows none.
            foreach (PropertyInfo property in component.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
            {
                if (property.Name == "value")
                {
                    text.Append(" value=" + Value(property.GetValue(component)));
                }
            }
            text.AppendLine();
        }
        return text.ToString();
    }

    static string Value(object value)
    {
        if (value is UnityEngine.Object obj)
        {
            // A Unity object is printed by name, or "null" when it converts to false.
            return obj ? obj.name : "null";
        }
        // Lists and arrays print element by element, each through Value again, as "[a, b]".
        if (value is System.Collections.IList list && !(value is string))
        {
            return "[" + string.Join(", ", list.Cast<object>().Select(Value)) + "]";
        }
        return value == null ? "null" : Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    // The path that Find reads back, with [n] where names repeat.
    static string PathOf(Transform t)
    {
        if (t.parent == null)
        {
            List<Transform> roots = Engine.Roots().Select(go => go.transform).Where(s => s.name == t.name).ToList();
            // Only repeated names get an index, counted among roots of that name, so two roots
            // named Twin are "Twin[0]" and "Twin[1]", which Find picks out again through Skip.
            return t.name + (roots.Count > 1 ? "[" + roots.IndexOf(t) + "]" : "");
        }
        List<Transform> same = Enumerable.Range(0, t.parent.childCount).Select(t.parent.GetChild).Where(s => s.name == t.name).ToList();
        return PathOf(t.parent) + "/" + t.name + (same.Count > 1 ? "[" + same.IndexOf(t) + "]" : "");
    }

    // Every UI text (UILabel or Text) that changed since the last look, as "PATH: text".
    public static List<string> Texts()
    {
        List<string> changed = new List<string>();
        foreach (GameObject go in Engine.AllObjects())
        {
            // A UILabel wins over a Text on the same object; objects with neither are skipped.
            string text = go.GetComponent<UILabel>()?.text ?? go.GetComponent<Text>()?.text;
            if (text == null)
            {
                continue;
            }
            string path = PathOf(go.transform);
            // A path never seen compares against "", so a new empty text is not reported while a
            // non-empty one is.
            if ((s_Texts.TryGetValue(path, out string old) ? old : "") != text)
            {
                s_Texts[path] = text;
                changed.Add(path + ": " + text);
            }
        }
        return changed;
    }

    // Runs one command line and writes what it shows; false when the engine logged an error.
    public static bool Run(string line, TextWriter output)
    {
        List<string> words = Words(line);
        // A missing word, as in "wait" alone, throws ArgumentOutOfRangeException from the list,
        // which the filter below catches as an ArgumentException; other exceptions are not caught
        // here.
        try
        {
            switch (words.Count > 0 ? words[0] : "")
            {
                // An empty or comment-only line runs nothing but still flushes texts, logs and
                // errors; Main uses this after the start.
                case "":
                    break;
                case "wait":
                    Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                    break;
                case "send":
                    Send(words[1], words[2], words.Count > 3 ? words[3] : null);
                    break;
                case "key":
                    // Key and network names are read ignoring case, so "key g" presses KeyCode.G.
                    Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
                    break;
                case "network":
                    Application.internetReachability = (NetworkReachability)Enum.Parse(typeof(NetworkReachability), words[1], true);
                    break;
                case "show":
                    output.Write(Show(words[1]));
                    break;
                default:
                    output.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }
        catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException || e is OverflowException || e is InvalidCastException)
        {
            output.WriteLine("cannot do: " + line + " (" + e.Message + ")");
        }
        foreach (string text in Texts())
        {
            output.WriteLine(text);
        }
        foreach (string log in Engine.Logs)
        {
            output.WriteLine("log: " + log);
        }
        foreach (string error in Engine.Errors)
        {
            output.WriteLine("ERROR: " + error);
        }
        // Only logged errors decide the result; a refused command prints "cannot do" and still
        // returns true.
        bool ok = Engine.Errors.Count == 0;
        // Clearing both lists means the next command prints only what it caused itself.
        Engine.Logs.Clear();
        Engine.Errors.Clear();
        return ok;
    }

    // Words of a line; a name with a space is in double quotes; # starts a comment.
    static List<string> Words(string line)
    {
        List<string> words = new List<string>();
        StringBuilder word = new StringBuilder();
        bool quoted = false;
        bool any = false;
        foreach (char c in line)
        {
            // The quote mark itself is dropped, and setting any keeps "" as an empty word; an
            // unclosed quote makes the rest of the line one word.
            if (c == '"')
            {
                quoted = !quoted;
                any = true;
            }
            else if (c == '#' && !quoted)
            {
                break;
            }
            else if (char.IsWhiteSpace(c) && !quoted)
            {
                // Whitespace outside quotes ends a word, and runs of it add no empty words: send
                // Door "Go Home" # x gives send, Door and Go Home.
                if (any)
                {
                    words.Add(word.ToString());
                }
                word.Clear();
                any = false;
            }
            else
            {
                word.Append(c);
                any = true;
            }
        }
        if (any)
        {
            words.Add(word.ToString());
        }
        return words;
    }
}

public static class Program
{
    public static int Main(string[] args)
    {
        // UTF-8 output keeps non-ASCII object names and texts readable.
        Console.OutputEncoding = Encoding.UTF8;
        TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
        Host.Start();
        // Flushes what the start logged before the first command is read.
        bool ok = Host.Run("", Console.Out);
        string line;
        while ((line = input.ReadLine()) != null)
        {
            // Only lines that hold a command are echoed, trimmed; blank and comment lines run
            // silently.
            if (Words(line))
            {
                Console.WriteLine("> " + line.Trim());
            }
            // Every line runs even after an error, and one error anywhere turns the exit code to
            // 1.
            ok &= Host.Run(line, Console.Out);
        }
        return ok ? 0 : 1;
    }

    static bool Words(string line)
    {
        string trimmed = line.Trim();
        return trimmed.Length > 0 && !trimmed.StartsWith("#");
    }
}
