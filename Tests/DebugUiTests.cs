using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
    public class DebugUiTests : EngineTest
    {
        static string Box(int i) { return GUI.Controls.Where(c => c.kind == "Box").ElementAt(i).label; }

        static void Click(string label)
        {
            Assert.True(GUI.Click(label));
            Engine.Frame();
        }

        static void Load(string scene)
        {
            SceneManager.LoadScene(scene);
            Engine.Frames(2);
        }

        [Fact]
        public void TestScreenSavesLoadsAndShowsStats()
        {
            Load("Test");
            Click("Save");
            Assert.Contains("Falcon GT", File.ReadAllText(Path.Combine(dataDir, "Assets/Resources/XML/GameData.xml")));
            Click("Save external");
            string ext = Path.Combine(dataDir, "persistent/GameData.xml");
            File.WriteAllText(ext, File.ReadAllText(ext).Replace("Falcon GT", "Edited"));
            Click("Load");
            Assert.Equal("Edited", GameData.instance.cars[0].displayName);
            Click("testbar");
            Assert.Equal("23 (+5)", GameObject.Find("StatDisplay2").GetComponent<TextMesh>().text);
            Assert.Equal("0.30\n1000.00", Box(1));
            Input.SetPointer(new Vector2(550, 720 - 225), true);
            Engine.Frames(2);
            Assert.Equal("0.77\n3000.00", Box(1));
        }

        [Fact]
        public void HoldingDebugEnablerTogglesWaterButton()
        {
            Load("Test");
            var water = GameObject.Find("water");
            Input.SetPointer(new Vector2(640, 360), true);
            Engine.Seconds(1);
            Input.ReleasePointer();
            Engine.Seconds(2);
            Assert.DoesNotContain(GUI.Controls, c => c.label.StartsWith("WATER"));
            Input.SetPointer(new Vector2(640, 360), true);
            Engine.Seconds(2.05f);
            Input.ReleasePointer();
            Engine.Frame();
            Assert.True(Global.debugGUIEnabled);
            Click("WATER:\nON");
            Assert.False(water.activeSelf);
            Engine.Frame();
            Assert.True(GUI.Click("WATER: OFF"));
            Global.debugGUIEnabled = false;
        }

        [Fact]
        public void SimDebugPrintsDragTimesAndBestMultiplier()
        {
            Load("SimOptimizationDebug");
            var log = new StringWriter();
            var old = System.Console.Out;
            System.Console.SetOut(log);
            try { Click("Test"); Click("Test2"); } finally { System.Console.SetOut(old); }
            string text = log.ToString();
            foreach (var line in text.Split('\n').Where(l => l.Contains(": 1")))
                Assert.Equal(double.Parse(line.Split(':')[0]), double.Parse(line.Split(':')[1]), 2);
            Assert.Contains("engine multiplier", text);
        }
            static T Touch<T>(float x) where T : Component
        {
            var go = new GameObject("t" + x);
            go.transform.position = new Vector3(x, 0, 0);
            go.AddComponent<BoxCollider>();
            return go.AddComponent<T>();
        }

        static void Drag(float x, float to)
        {
            Input.SetPointer(new Vector2(640 + x * 72, 360), true);
            Engine.Frame();
            Input.SetPointer(new Vector2(640 + to * 72, 360), true);
            Engine.Frame();
            Input.ReleasePointer();
            Engine.Frame();
        }

        [Fact]
        public void ButtonsCallNamedMethodAndRollerFollowsPointer()
        {
            Load("Test");
            var enabler = Object.FindObjectOfType<DebugEnabler>();
            var b = Touch<MIVEFEN.Button>(3);
            var m = Touch<MultiTouchButton>(-3);
            b.control = m.control = enabler;
            b.methodToCall = "HeldLongEnough";
            Drag(3, 3);
            Assert.True(Global.debugGUIEnabled);
            m.methodToCall = "HeldLongEnough";
            Drag(-3, -3);
            Assert.False(Global.debugGUIEnabled);
            b.methodToCall = m.methodToCall = "";
            Drag(3, 3);
            Drag(-3, -3);
            Assert.False(Global.debugGUIEnabled);
            var rc = Touch<RollerControl>(5);
            rc.roller = new GameObject("r").AddComponent<Roller>();
            Drag(5, 4);
            Assert.Equal(-0.72f, rc.roller.transform.localPosition.x, 3);
            Drag(5, 6);
            Assert.Equal(0f, rc.roller.transform.localPosition.x);
            Assert.False(rc.roller.isDragging);
        }

        [Fact]
        public void ColorPickerListsSwatchesAndFocusesSelected()
        {
            var picker = new GameObject("p").AddComponent<ColorPicker>();
            var list = picker.scrollList = picker.gameObject.AddComponent<HorizontalScrollList>();
            picker.Init();
            picker.LoadColors(new[] { new Color(1, 0, 0), new Color(0, 1, 0), new Color(0, 0, 1) }, 1);
            Assert.Equal(3, picker.transform.childCount);
            Assert.Equal(new Color(0, 1, 0), picker.transform.GetChild(1).GetComponent<ColorPickerElement>().sprite.color);
            Assert.Equal(-1f, picker.transform.localPosition.x);
            Assert.Equal(1, list.currentIndex);
            picker.LoadColors(new[] { Color.white }, 5);
            Engine.Frame();
            Assert.Equal(1, picker.transform.childCount);
            Assert.Equal(0f, picker.transform.localPosition.x);
        }

        [Fact]
        public void TweensSpinHideAndShine()
        {
            var g = new GameObject("g");
            g.AddComponent<GFXLoader>();
            var spin = new GameObject("s").AddComponent<LoadingSpinner>();
            spin.down = spin.transform;
            var shine = new GameObject("sh").AddComponent<SpriteShine>();
            var r = shine.underlay = shine.gameObject.AddComponent<SpriteRenderer>();
            Engine.Frames(30);
            Assert.True(g.activeSelf);
            Assert.Equal(180f, g.transform.localEulerAngles.y, 0);
            Assert.NotEqual(0f, spin.transform.localEulerAngles.z);
            Engine.Frames(36);
            Assert.False(g.activeSelf);
            Engine.Frames(264);
            Assert.Equal(0.75f, r.material.GetFloat("_Progress"), 3);
            Engine.Frames(360);
            Assert.Equal(0.75f, r.material.GetFloat("_Progress"), 3);
        }

        [Fact]
        public void TriggersLightGlowAndPlayEffects()
        {
            var go = new GameObject("glow");
            go.SetActive(false);
            go.AddComponent<BoxCollider>();
            var glow = go.AddComponent<GlowActivator>();
            glow.greenGlow = new GameObject("green");
            var race = go.AddComponent<RaceAnimationTrigger>();
            race.animations = new[] { go.AddComponent<Animation>() };
            race.particleSystems = new[] { go.AddComponent<ParticleSystem>(), go.AddComponent<ParticleSystem>() };
            go.SetActive(true);
            Assert.False(glow.greenGlow.activeSelf);
            var car = new GameObject("car").AddComponent<BoxCollider>();
            car.isTrigger = true;
            Engine.Frames(3);
            Assert.True(glow.greenGlow.activeSelf && GlowActivator.isInPerfectRange);
            Assert.True(race.animations[0].isPlaying && race.particleSystems.All(p => p.isPlaying));
            car.transform.position = new Vector3(5, 0, 0);
            Engine.Frames(2);
            Assert.False(glow.greenGlow.activeSelf || GlowActivator.isInPerfectRange);
        }

        [Fact]
        public void BossStepsSpacingAndArrowLength()
        {
            var t = new GameObject("t").AddComponent<Test>();
            foreach (var (step, boss, bs, n) in new[] { (0, 0, 0, 2), (1, 0, 1, 2), (2, 1, 0, 2), (5, 2, 1, 2), (6, 3, 0, 3), (12, 3, 6, 3) })
            {
                t.step = step;
                Engine.Frame();
                Assert.Equal((boss, bs, n), (t.boss, t.bossStep, t.bossSteps));
            }
            var sp = new GameObject("sp").AddComponent<HorizontalItemSpacer>();
            sp.items = Enumerable.Range(0, 4).Select(i => new GameObject().transform).ToArray();
            sp.maxX = 6;
            sp.Refresh();
            Assert.Equal(new[] { 0f, 2, 4, 6 }, sp.items.Select(i => i.localPosition.x));
            var a = new GameObject("a").AddComponent<ResultsArrow>();
            a.mainBlock = new GameObject().transform;
            a.arrowBlock = new GameObject().transform;
            (a.mainWidth, a.arrowWidth, a.minWidth, a.maxWidth, a.start) = (2, 1, 3, 10, 1);
            foreach (var (len, x) in new[] { (5f, 4f), (20, 9), (-4, 2) })
            {
                a.SetLength(len);
                Assert.Equal((x, 1 + x), (a.mainBlock.localScale.x, a.arrowBlock.localPosition.x));
            }
            a.SetProgress(0.5f);
            Assert.Equal(6.5f, a.arrowBlock.localPosition.x);
        }
    }
}
