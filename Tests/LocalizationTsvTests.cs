/*
 * Tests localized labels for both UI Text and TextMesh through ILocalizedLabel. It also covers
 * TSVManager choosing between shipped sheets and downloaded copies, downloads from a loopback web
 * server, UniversalCoroutine, and TSVData's matrix parsing. Cached files land in the base class's
 * per-test data folder, so they are gone before the next test.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using MIVEFEN.GoogleDriveAccess;
using MIVEFEN.Localization;
using UnityEngine;
using UnityEngine.UI;
using WebStandIn;
using Xunit;

namespace Tests
{
    public class LocalizationTsvTests : EngineTest
    {
        [Fact]
        public void LabelsShowCurrentLanguageTextSizedFormattedAndExplicit()
        {
            var text = new GameObject("L", typeof(Text), typeof(LocalizedLabel)).GetComponent<LocalizedLabel>();
            var mesh = new GameObject("T", typeof(TextMesh), typeof(TMLocalizedLabel)).GetComponent<TMLocalizedLabel>();
            Engine.SendMessage(text, "Reset"); // the editor's wiring of display
            Engine.SendMessage(mesh, "Reset");
            text.localizationId = mesh.localizationId = "rate_us";
            // With reference size 25 the rendered size is 30 for "Rate us" and 22 for the
            // no-connection text, so the size follows the text shown.
            text.referenceSize = mesh.referenceSize = 25;
            Engine.Frame();
            // Each tuple carries accessors rather than values, so size and font are read from the
            // live Display after every Refresh.
            foreach (var (l, size, font) in new (ILocalizedLabel, Func<int>, Func<Font>)[] {
                (text, () => text.Display.fontSize, () => text.Display.font), (mesh, () => mesh.Display.fontSize, () => mesh.Display.font) })
            {
                Assert.Equal("Arial", font().name);
                Assert.Equal("Rate us", l.text);
                Assert.Equal(30, size());
                l.Refresh("race_won", "500", "9.8");
                Assert.Equal("You won 500 in 9.8 s!", l.text);
                l.Refresh("no_connection");
                Assert.Equal(22, size());
                Assert.Equal("No internet connection", l.text);
                // Too few format arguments give "#FOARGH", and an unknown id gives "#ARGH".
                l.Refresh("race_won", "500");
                Assert.Equal("#FOARGH", l.text);
                l.Refresh("nope");
                Assert.Equal("#ARGH", l.text);
                // Refresh(false) keeps explicit text, while Refresh(true) goes back to the last id
                // ("nope", hence "#ARGH"). Refreshing with a new id also replaces explicit text.
                l.RefreshExplicit("Custom");
                l.Refresh(false);
                Assert.Equal("Custom", l.text);
                l.Refresh(true);
                Assert.Equal("#ARGH", l.text);
                l.RefreshExplicit("Custom");
                l.Refresh("play");
                Assert.Equal("Play", l.text);
                var ui = CultureInfo.CurrentUICulture;
                // A parameterless Refresh re-renders the last id for the current UI culture,
                // switching both text and font to Japanese. The finally block restores the culture
                // so later steps and tests see Arial again.
                CultureInfo.CurrentUICulture = new CultureInfo("ja-JP");
                try
                {
                    l.Refresh();
                    Assert.Equal("プレイ", l.text);
                    Assert.Equal("NotoSansJP", font().name);
                }
                finally { CultureInfo.CurrentUICulture = ui; }
                l.Refresh();
                Assert.Equal("Arial", font().name);
            }
            Assert.True(text.IsReferenceSizeMatched());
            // Setting fontSize to 36 breaks the match, and MatchReferenceSizeToCurrent copies 36
            // back into referenceSize.
            text.Display.fontSize = 36;
            Assert.False(text.IsReferenceSizeMatched());
            text.MatchReferenceSizeToCurrent();
            Assert.Equal(36f, text.referenceSize);
        }

        [Fact]
        public void LoadTSVReadsShippedSheetThenDownloadedCopyUntilClearCache()
        {
            var m = TSVManager.Instance;
            Assert.Equal("demo-content-sheet", m.Files.spreadsheetId);
            var cars = m.LoadTSV("cars");
            Assert.Equal(new[] { "car_01", "car_02", "car_03" }, cars.Select(r => r["id"]));
            Assert.Equal("40000", cars.FindRow(r => r["displayName"] == "Thunder")["price"]);
            Assert.Equal("0.1", m.LoadTSV("upgrades")[1]["bonus"]);
            // An unknown sheet gives null, not an empty list.
            Assert.Null(m.LoadTSV("nope"));

            // The saved text's first line is a descriptor and the second the header, so row 0 is
            // car_09. The copy outlives Engine.Reset and wins over the shipped sheet until
            // ClearCache deletes it and resets modifiedDate to MinValue.
            m.SaveTSV("cars", "x\t\nid\tprice\ncar_09\t9");
            Assert.True(File.Exists(m.GetTSVPath("cars", true)));
            Engine.Reset();
            m = TSVManager.Instance;
            Assert.NotEqual(DateTime.MinValue, m.Files["cars"].modifiedDate);
            Assert.Equal("car_09", m.LoadTSV("cars")[0]["id"]);

            m.ClearCache();
            Assert.False(File.Exists(m.GetTSVPath("cars", true)));
            Assert.Equal(DateTime.MinValue, m.Files["cars"].modifiedDate);
            Assert.Equal("car_01", m.LoadTSV("cars")[0]["id"]);

            // The other sheet lists of TsvFile, then back to the first.
            foreach (var (list, sheet, id) in new[] { ("demo-content-sheet-2", "cars", "car_01"), ("demo-content-sheet-3", "upgrades", "engine_1"),
                ("demo-translation-sheet", "translation", "play"), ("demo-content-sheet", "cars", "car_01") })
            {
                // NextFile alone does not switch sheets here; Load must follow before Files
                // reports the new list. After four steps the cycle is back at the first list.
                TSVManager.NextFile();
                m.Load();
                Assert.Equal(list, m.Files.spreadsheetId);
                Assert.Equal(id, m.LoadTSV(sheet)[0]["id"]);
                m.Save();
            }
        }

        [Fact]
        public void DownloadTSVSavesSheetOrReportsServerError()
        {
            var web = Path.Combine(dataDir, "web");
            // The server maps the folder named by spreadsheet id and the file 0.tsv to the "cars"
            // sheet. Upgrades has no file, so its request gets a 404.
            Directory.CreateDirectory(Path.Combine(web, "demo-content-sheet"));
            File.WriteAllText(Path.Combine(web, "demo-content-sheet", "0.tsv"), "Cars\t\nid\tprice\ncar_07\t700");
            using var server = new LoopbackWebServer(web);
            server.Start();
            Environment.SetEnvironmentVariable("UNITY_WEB_HOST", server.Url);
            var m = TSVManager.Instance;
            int ok = 0;
            string failed = null;
            // An unknown sheet never runs its success callback, or ok would be at least 10.
            m.DownloadTSV("nope", () => ok += 10, r => failed = r);
            m.DownloadTSV("cars", () => ok++, r => failed = r);
            // The status is already Working after the call returns, so the download finishes
            // later, during the frames that Run pumps.
            Assert.Equal(FileUpdateStatus.Working, m.Files["cars"].status);
            Run(() => m.Files["cars"].status != FileUpdateStatus.Working);
            Assert.Equal(FileUpdateStatus.Ready, m.Files["cars"].status);
            Assert.Equal(1f, m.Files["cars"].progress);
            Assert.Equal(1, ok);
            // The body is saved byte for byte as the downloaded copy, and LoadTSV then reads it.
            Assert.Equal("Cars\t\nid\tprice\ncar_07\t700", File.ReadAllText(m.GetTSVPath("cars", true)));
            Assert.Equal("700", m.LoadTSV("cars")[0]["price"]);

            m.DownloadTSV("upgrades", () => ok++, r => failed = r);
            Run(() => m.Files["upgrades"].status != FileUpdateStatus.Working);
            // On a 404 the status becomes Error and the failure callback gets a message containing
            // the code, while ok stays 1.
            Assert.Equal(FileUpdateStatus.Error, m.Files["upgrades"].status);
            Assert.Contains("404", failed);
            Assert.Equal(1, ok);
        }

        [Fact]
        public void UniversalCoroutineCallsFinishAfterRoutine()
        {
            bool done = false;
            // The finish callback has not run after 5 frames but has run after 8.
            UniversalCoroutine.Start(TSVManager.Instance, UniversalCoroutine.WaitForRealSeconds(0.1f), () => done = true);
            Engine.Frames(5);
            Assert.False(done);
            Engine.Frames(3);
            Assert.True(done);

            int steps = 0;
            IEnumerator Count() { while (true) { steps++; yield return null; } }
            var stopped = UniversalCoroutine.Start(TSVManager.Instance, Count());
            Engine.Frames(2);
            stopped.Stop();
            Engine.Frames(2);
            // Three steps ran before Stop, and the two frames after Stop add none.
            Assert.Equal(3, steps);
        }

        /// <summary>
        /// Pumps up to 1000 frames with 5 ms sleeps, about 5 seconds, so the server thread can
        /// answer. It returns quietly on timeout and leaves the failure to the assertions that
        /// follow.
        /// </summary>
        static void Run(Func<bool> done)
        {
            for (int i = 0; i < 1000 && !done(); i++)
            {
                Engine.Frame();
                Thread.Sleep(5);
            }
        }

        [Fact]
        public void MatrixPadsShortRowsCutsLongOnesOnBothLineEnds()
        {
            // The first row sets the width to 3, and both line-end styles split rows. Row "1" is
            // padded with empty cells, row "2..5" is cut to three, and the trailing newline adds
            // an all-empty last row.
            var m = TSVData.GetMatrixFromTSVText("a\tb\tc\r\n1\n2\t3\t4\t5\n");
            Assert.Equal(new[] { new[] { "a", "b", "c" }, new[] { "1", "", "" }, new[] { "2", "3", "4" }, new[] { "", "", "" } }, m);
        }
    }
}
