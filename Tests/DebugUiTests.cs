/*
 * Exercises debug screens and small UI and effect components in the engine host. Load and Click
 * step frames after their action. Press holds the pointer at the screen centre, optionally moves
 * it, then releases it, with a frame after each step. Several tests build their objects by hand
 * and then check transforms, texts or drawn labels after a given number of frames.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
    public class DebugUiTests : EngineTest
    {
        /// <summary>
        /// Each test starts with the debug GUI off, since the enabler toggles it.
        /// </summary>
        public DebugUiTests() { Global.debugGUIEnabled = false; }

        static void Click(string label) { Assert.True(GUI.Click(label)); Engine.Frame(); }

        static void Load(string scene) { SceneManager.LoadScene(scene); Engine.Frames(2); }

        /// <summary>
        /// Holds the pointer at (640, 360) for s seconds, moves it by `to` pixels in x for one
        /// frame, then releases it and runs one more frame.
        /// </summary>
        static void Press(float s = 0.01f, float to = 0)
        {
            Input.SetPointer(new Vector2(640, 360), true);
            Engine.Seconds(s);
            Input.SetPointer(new Vector2(640 + to, 360), true);
            Engine.Frame();
            Input.ReleasePointer();
            Engine.Frame();
        }

        [Fact]
        public void TestScreenButtonsAndTaper()
        {
            Load("Test");
            Click("Save");
            Click("Save external");
            // Save writes into the data folder's Resources, and Save external writes a second copy
            // into the persistent folder.
            Assert.True(File.Exists(dataDir + "/Assets/Resources/XML/GameData.xml"));
            string ext = dataDir + "/persistent/GameData.xml";
            // Load prefers the edited external copy, so the first car's name becomes "Edited".
            File.WriteAllText(ext, File.ReadAllText(ext).Replace("Falcon GT", "Edited"));
            Click("Load");
            Assert.Equal("Edited", GameData.instance.cars[0].displayName);
            // Without an external copy, Load reads back what Save wrote to the data folder's Resources.
            File.Delete(ext);
            GameData.instance.cars[0].displayName = "Saved";
            Click("Save");
            Click("Load");
            Assert.Equal("Saved", GameData.instance.cars[0].displayName);
            Click("testbar");
            // The testbar button leaves the second stat display showing "23 (+5)".
            Assert.Equal("23 (+5)", GameObject.Find("StatDisplay2").GetComponent<TextMesh>().text);
            // Each pointer x at screen y 495 gives the two values in the last drawn control: 565,
            // for example, gives 1.00 and 3600.00.
            foreach (var (x, shown) in new[] { (550f, "0.77\n3000.00"), (565, "1.00\n3600.00"), (571.25f, "0.65\n3850.00"), (590, "0.30\n4600.00") })
            {
                Input.SetPointer(new Vector2(x, 495), true);
                Engine.Frames(2);
                Assert.Equal(shown, GUI.Controls.Last().label);
            }
        }

        [Fact]
        public void DebugEnablerHoldTogglesWater()
        {
            Load("Test");
            // A 1.5 s hold does not turn on the debug GUI, so the water button is not drawn; a 2.1
            // s hold does.
            Press(1.5f);
            Engine.Seconds(1);
            Assert.False(GUI.Click("WATER:\nON"));
            Press(2.1f);
            Click("WATER:\nON");
            // Clicking the water button hides the factory's water.
            Assert.False(Object.FindObjectOfType<FactoryWaterDebug>().water.activeSelf);
        }

        [Fact]
        public void SimDebugButtons()
        {
            Load("SimOptimizationDebug");
            string log = Logged(() => { Click("Test"); Click("Test2"); });
            // Log lines containing ": 1" are split at ':' into numbers, and five of them must be
            // pairs that agree within 0.005.
            var pairs = log.Split('\n').Where(l => l.Contains(": 1")).Select(l => l.Split(':').Select(double.Parse).ToArray());
            Assert.Equal(5, pairs.Count(p => System.Math.Abs(p[0] - p[1]) < 0.005));
            Assert.Contains("multiplier", log);
        }

        [Fact]
        public void TouchButtonsAndRoller()
        {
            Load("Test");
            var go = GameObject.Find("DebugEnabler");
            // The Button calls HeldLongEnough on the DebugEnabler, so a short tap turns the debug
            // GUI on.
            var b = go.AddComponent<MIVEFEN.Button>();
            b.control = go.GetComponent<DebugEnabler>();
            b.methodToCall = "HeldLongEnough";
            Press();
            Assert.True(Global.debugGUIEnabled);
            var m = go.AddComponent<MultiTouchButton>();
            (m.control, m.methodToCall, b.methodToCall) = (b.control, b.methodToCall, "");
            Press();
            Assert.False(Global.debugGUIEnabled);
            // With the method name empty, a tap calls nothing and the GUI stays off.
            m.methodToCall = "";
            Press();
            Assert.False(Global.debugGUIEnabled);
            var roller = go.AddComponent<RollerControl>().roller = new GameObject().AddComponent<Roller>();
            // Dragging 72 pixels left moves the roller to x -0.72, one hundredth of the drag.
            Press(0.01f, -72);
            Assert.Equal(-0.72f, roller.transform.localPosition.x, 3);
        }

        [Fact]
        public void ColorPickerListsAndFocuses()
        {
            var picker = new GameObject().AddComponent<ColorPicker>();
            var t = picker.transform;
            var list = picker.scrollList = t.gameObject.AddComponent<HorizontalScrollList>();
            picker.Init();
            // Three colours with index 1 selected give three elements, the middle one green, with
            // the list on index 1 and the picker moved to x -1.
            picker.LoadColors(new[] { default, new Color(0, 1, 0), default }, 1);
            Assert.Equal(new Color(0, 1, 0), t.GetChild(1).GetComponent<ColorPickerElement>().sprite.color);
            Assert.Equal((3, -1f, 1), (t.childCount, t.localPosition.x, list.currentIndex));
        }

        [Fact]
        public void EffectsAnimateAndTrigger()
        {
            var g = new GameObject();
            g.AddComponent<GFXLoader>();
            var down = g.AddComponent<LoadingSpinner>().down = new GameObject().transform;
            var r = g.AddComponent<SpriteShine>().underlay = g.AddComponent<SpriteRenderer>();
            Engine.Frames(30);
            Assert.Equal((180f, 240f), (g.transform.localEulerAngles.y, down.localEulerAngles.z));
            Engine.Frames(36);
            // The object with the GFXLoader is deactivated within 66 frames.
            Assert.False(g.activeSelf);
            Engine.Frames(624);
            Assert.Equal(0.75f, r.material.GetFloat("_Progress"), 3);
            var go = new GameObject();
            go.SetActive(false);
            go.AddComponent<BoxCollider>();
            var green = go.AddComponent<GlowActivator>().greenGlow = new GameObject();
            var race = go.AddComponent<RaceAnimationTrigger>();
            race.animations = new[] { go.AddComponent<Animation>() };
            var ps = race.particleSystems = new[] { go.AddComponent<ParticleSystem>(), go.AddComponent<ParticleSystem>() };
            // The object is activated only after all its components are added, so they wake
            // together.
            go.SetActive(true);
            // A trigger box at the origin overlaps the new object; moving it to (5, 5, 5) ends the
            // overlap and hides the green glow.
            var car = new GameObject().AddComponent<BoxCollider>();
            car.isTrigger = true;
            Engine.Frames(3);
            Assert.True(green.activeSelf && GlowActivator.isInPerfectRange && race.animations[0].isPlaying && ps.All(p => p.isPlaying));
            car.transform.position = Vector3.one * 5;
            Engine.Frames(2);
            Assert.False(green.activeSelf);
        }

        [Fact]
        public void FontUnicodeParserReadsTextEndingInLineBreak()
        {
            // Text that ends in a line break leaves an empty last line, which must be read without
            // an exception.
            new GameObject().AddComponent<FontUnicodeParser>().textAsset = new TextAsset("65:A\n66:B\n");
            Assert.DoesNotContain("Exception", Logged(() => Engine.Frame()));
        }

        [Fact]
        public void BossStepsSpacingAndArrowLength()
        {
            var t = new GameObject().AddComponent<Test>();
            // Each tuple sets step and expects boss, bossStep and bossSteps after one frame; step
            // 12, for example, gives boss 3, bossStep 6 and bossSteps 3.
            foreach (var (step, boss, bs, n) in new[] { (0, 0, 0, 2), (2, 1, 0, 2), (5, 2, 1, 2), (6, 3, 0, 3), (12, 3, 6, 3) })
            {
                t.step = step;
                Engine.Frame();
                Assert.Equal((boss, bs, n), (t.boss, t.bossStep, t.bossSteps));
            }
            var sp = t.gameObject.AddComponent<HorizontalItemSpacer>();
            sp.items = Enumerable.Range(0, 4).Select(i => new GameObject().transform).ToArray();
            sp.maxX = 6;
            sp.Refresh();
            // Four items are spread evenly from 0 to maxX 6: 0, 2, 4, 6.
            Assert.Equal(new[] { 0f, 2, 4, 6 }, sp.items.Select(i => i.localPosition.x));
            var a = t.gameObject.AddComponent<ResultsArrow>();
            (a.mainBlock, a.arrowBlock) = (sp.items[0], sp.items[1]);
            (a.mainWidth, a.arrowWidth, a.minWidth, a.maxWidth, a.start) = (2, 1, 3, 10, 1);
            // The results fit clamp(length, minWidth 3, maxWidth 10) minus start 1: 5 gives 4, 20
            // gives 9 and -4 gives 2. The arrow then sits at 1 + that width.
            foreach (var (len, x) in new[] { (5f, 4f), (20, 9), (-4, 2) })
            {
                a.SetLength(len);
                Assert.Equal((x, 1 + x), (a.mainBlock.localScale.x, a.arrowBlock.localPosition.x));
            }
            (sp.items, sp.minX) = (sp.items.Take(1).ToArray(), 1);
            sp.Refresh();
            // A single item is placed at minX.
            Assert.Equal(1, sp.items[0].localPosition.x);
        }
    }
}
