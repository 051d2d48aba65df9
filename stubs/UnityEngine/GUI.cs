// Stand-in for UnityEngine.GUI: IMGUI controls record kind, rect and label each frame; GUI.Click makes a button return true once.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public class GUI {
        public sealed class Control {
            public string kind, label;
            public Rect rect;
            public override string ToString() { return FormattableString.Invariant($"{kind} [{rect.x},{rect.y},{rect.width},{rect.height}] \"{Flat(label)}\""); }
        }

        // The controls drawn last frame, in drawing order.
        public static List<Control> Controls { get; private set; } = new List<Control>();

        static List<Control> drawing = new List<Control>();
        static readonly List<string> clicks = new List<string>();

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Init() {
            Engine.BeforeGUI += () => drawing = new List<Control>();
            Engine.AfterGUI += () => { Controls = drawing; clicks.Clear(); };
            Engine.Resetting += () => { Controls = drawing = new List<Control>(); clicks.Clear(); };
        }

        static string Flat(string s) { return (s ?? "").Replace('\n', ' ').Trim(); }

        // The Button/RepeatButton with this label returns true once in the next OnGUI pass; says whether one was drawn last frame.
        public static bool Click(string label) {
            clicks.Add(Flat(label));
            return Controls.Exists(c => c.kind.EndsWith("Button") && Flat(c.label) == Flat(label));
        }

        internal static void Add(string kind, Rect rect, string label) { drawing.Add(new Control { kind = kind, rect = rect, label = label }); }
        internal static bool Press(string kind, Rect rect, string label) { Add(kind, rect, label); return clicks.Remove(Flat(label)); }

        public static bool Button(Rect position, string text) { return Press("Button", position, text); }
        public static bool RepeatButton(Rect position, string text) { return Press("RepeatButton", position, text); }
        public static void Box(Rect position, string text) { Add("Box", position, text); }
        public static string TextField(Rect position, string text) { Add("TextField", position, text); return text; }

        // A held pointer over the slider sets its value, as a drag does in Unity.
        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) {
            Vector2 p = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
            if (Input.GetMouseButton(0) && position.Contains(p)) value = leftValue + (rightValue - leftValue) * (p.x - position.x) / position.width;
            value = Math.Clamp(value, Math.Min(leftValue, rightValue), Math.Max(leftValue, rightValue));
            Add("HorizontalSlider", position, FormattableString.Invariant($"{value}"));
            return value;
        }
    }
}
