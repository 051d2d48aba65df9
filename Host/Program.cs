/*
 * Runs the engine from a console instead of a player. Main registers every scene builder, loads
 * the scene named by the first argument or "Loader", runs two frames, and then reads one command
 * per line until end of input, "quit" or a requested application quit. Run either advances frames,
 * through Until or a single Engine.Frame, and reports that it did, or only prints state, as "gui"
 * and "show" do. Show, Simple, Try and Fmt turn an object's components into one printable line
 * each. An exception from a command is printed, and reading goes on.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

namespace Host
{
    // The start: plays Unity's part. Loads a scene, then runs typed commands from standard input, one a line.
    public static class Program
    {
        /// <summary>
        /// Printed for any command Run does not recognise, including an empty-looking word such as
        /// "help".
        /// </summary>
        const string Help = "commands: frames N | wait SECONDS | click LABEL | touch X Y | drag X Y | release | key NAME | gui | show NAME | scene NAME | quit";

        public static void Main(string[] args)
        {
            // Setting both the current thread and threads made later to the invariant culture
            // means float.Parse accepts "0.5" and Time.time prints with a dot, whatever the
            // machine's locale.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            Scenes.RegisterAll();
            SceneManager.LoadScene(args.Length > 0 ? args[0] : "Loader");
            // Two frames run before any input is read, so the first command starts from a scene
            // that has already been stepped.
            Engine.Frames(2);
            string line;
            // QuitRequested is checked before reading, so an Application.Quit raised by the
            // previous command stops input at once; a null from ReadLine (end of input) ends the
            // loop the same way "quit" does.
            while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0)
                    continue;
                int space = line.IndexOf(' ');
                // The line is split at the first space: "touch 10 20" gives cmd "touch" and arg
                // "10 20", and "gui" gives an empty arg.
                string cmd = space < 0 ? line : line.Substring(0, space), arg = space < 0 ? "" : line.Substring(space + 1).Trim();
                if (cmd == "quit")
                    break;
                try
                {
                    // The status line is printed only when Run reports that frames ran, so the
                    // output of gui, show and help stays unmixed.
                    if (Run(cmd, arg))
                        Console.WriteLine("[frame " + Time.frameCount + ", t " + Time.time.ToString("0.00") + " s, scene " + SceneManager.GetActiveScene().name + "]");
                }
                catch (Exception e)
                {
                    // A command with a missing number fails on a[0], and a bad number fails in
                    // Parse; either is reported with the command name.
                    Console.WriteLine(cmd + ": " + e.Message);
                }
            }
            if (Engine.QuitRequested)
                Console.WriteLine("Application.Quit");
            // The process exits with code 0 however the loop ended.
            Environment.Exit(0);
        }

        // Runs one command; true when it ran frames.
        static bool Run(string cmd, string arg)
        {
            // Empty pieces are dropped, so "  3   4" gives ["3", "4"]; click, key and scene take
            // the whole arg instead, so labels with spaces survive.
            string[] a = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            switch (cmd)
            {
                case "frames":
                    int n = int.Parse(a[0]);
                    // The lambda captures n and decrements it on each check: for "frames 3" the
                    // checks see 3, 2 and 1 (false) and then 0 (true), so three frames run, or
                    // fewer if a quit is requested.
                    Until(() => n-- <= 0);
                    return true;
                case "wait":
                    // A tenth of a millisecond of slack lets a frame that lands on the target only
                    // up to float rounding count as done, instead of running one more frame.
                    float end = Time.realtimeSinceStartup + float.Parse(a[0]) - 1e-4f;
                    Until(() => Time.realtimeSinceStartup >= end);
                    return true;
                case "click":
                    if (!GUI.Click(arg))
                        Console.WriteLine("no button '" + arg + "' drawn last frame");
                    break;
                case "touch":
                // Both touch and drag hold the pointer down at the given screen position; they
                // differ only in name.
                case "drag": Input.SetPointer(new Vector2(float.Parse(a[0]), float.Parse(a[1])), true); break;
                case "release": Input.ReleasePointer(); break;
                // The name is parsed case-insensitively, so "key space" and "key Space" give the
                // same KeyCode.
                case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg, true)); break;
                case "scene": SceneManager.LoadScene(arg); break;
                case "gui":
                    foreach (var c in GUI.Controls)
                        Console.WriteLine(c);
                    return false;
                case "show": Show(arg); return false;
                default: Console.WriteLine(Help); return false;
            }
            // Commands that leave the switch with break get exactly one frame, so their effect is
            // applied before the status line is printed.
            Engine.Frame();
            return true;
        }

        // Runs frames until done, or until Application.Quit was called.
        static void Until(Func<bool> done)
        {
            // QuitRequested is tested first, so once a quit is requested, done is no longer called
            // and a counting condition stops counting.
            while (!Engine.QuitRequested && !done())
                Engine.Frame();
        }

        /// <summary>
        /// Finds the object by exact name, first among active objects through GameObject.Find and
        /// then among all descendants of roots that have an active transform. It prints the name,
        /// the active state, the tag and the position, and then one line per component other than
        /// Transform.
        /// </summary>
        static void Show(string name)
        {
            // Inactive objects too, under an active root.
            GameObject go = GameObject.Find(name) ?? Object.FindObjectsOfType<Transform>().Select(t => t.root).Distinct()
                .SelectMany(r => r.GetComponentsInChildren<Transform>(true)).FirstOrDefault(t => t.name == name)?.gameObject;
            // Unity's truth test on an Object treats a destroyed object like null, so both cases
            // print the not-found message.
            if (!go)
            {
                Console.WriteLine("no object '" + name + "'");
                return;
            }
            Console.WriteLine(go.name + (go.activeInHierarchy ? "" : " (inactive)") + " tag " + go.tag + " at " + go.transform.position);
            foreach (var c in go.GetComponents<Component>().Where(c => !(c is Transform)))
            {
                var t = c.GetType();
                // Public instance fields of every component type are listed and formatted through
                // Fmt.
                var values = t.GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.Name + "=" + Fmt(f.GetValue(c)));
                // Stand-in components keep their state in properties (TextMesh.text, Rigidbody2D.velocity ...).
                if (t.Assembly == typeof(GameObject).Assembly)
                    values = values.Concat(t.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                        .Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && p.DeclaringType != typeof(Object) && p.DeclaringType != typeof(Component) && p.Name != "isActiveAndEnabled" && Simple(p.PropertyType))
                        .Select(p => p.Name + "=" + Fmt(Try(() => p.GetValue(c)))));
                // A disabled Behaviour gets "(disabled)" at the front of its values.
                if (c is Behaviour b && !b.enabled)
                    values = values.Prepend("(disabled)");
                Console.WriteLine("  " + t.Name + ": " + string.Join(", ", values));
            }
        }

        /// <summary>
        /// Decides which property types Show prints: primitives, enums, strings, and UnityEngine
        /// value types that declare their own parameterless ToString, such as Vector2. A value type
        /// without its own override would print only its type name.
        /// </summary>
        static bool Simple(Type t)
        {
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || (t.IsValueType && t.Namespace == "UnityEngine" && t.GetMethod("ToString", Type.EmptyTypes).DeclaringType == t);
        }

        /// <summary>
        /// Turns a throwing property getter into "&lt;message&gt;"; InnerException is preferred
        /// because reflection wraps the getter's exception.
        /// </summary>
        static object Try(Func<object> get)
        {
            try { return get(); }
            catch (Exception e) { return "<" + (e.InnerException ?? e).Message + ">"; }
        }

        static string Fmt(object v)
        {
            // Unity Objects are tested before the null check, because a destroyed object is not a
            // C# null but tests false; it prints "null", and a live one prints as "name (Type)".
            if (v is Object o)
                return o ? o.name + " (" + o.GetType().Name + ")" : "null";
            if (v == null)
                return "null";
            if (v is string s)
                return "\"" + s.Replace("\n", "\\n") + "\"";
            // Strings are handled above because a string is also IEnumerable. A list of 12 items
            // prints its first ten, then ", ... 12 in all".
            if (v is IEnumerable e)
            {
                var items = e.Cast<object>().ToList();
                return "[" + string.Join(", ", items.Take(10).Select(Fmt)) + (items.Count > 10 ? ", ... " + items.Count + " in all" : "") + "]";
            }
            return v.ToString();
        }
    }
}
