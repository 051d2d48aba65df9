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
    }
}
