/*
 * Tests the app rater. StandartAppRaterNew fetches its config from a loopback server or fails
 * against a dead port, and MenuControl then shows one of two NewRaterController windows or none.
 * Console output is captured for the whole test, so Count can check analytics, store URLs, share
 * intents and fetch failures. RaterConfig.Current is cleared once per test, and Run detects the
 * end of a fetch by that reference changing or by a new failure line.
 */
using System;
using System.IO;
using System.Threading;
using MIVEFEN.Rater.Standard;
using TMPro;
using UnityEngine;
using WebStandIn;
using Xunit;

namespace Tests
{
    public class RaterTests : EngineTest
    {
        /// <summary>
        /// Holds all console output of the test, and Dispose restores the real writer.
        /// </summary>
        readonly StringWriter log = new StringWriter();
        readonly TextWriter stdout = Console.Out;
        LoopbackWebServer web;
        NewRaterController w0, w1;

        public RaterTests() { Console.SetOut(log); RaterConfig.Current = null; }

        public override void Dispose() { Console.SetOut(stdout); web?.Dispose(); base.Dispose(); }

        // The config CDN on loopback, or (serve false) a port where nothing listens.
        void Web(bool serve)
        {
            Directory.CreateDirectory(dataDir + "/web/balance/and/config");
            // minSessions 2 and minGames 1 gate the showing, windowVariant 1 picks the second
            // window, and rewards 70 soft and 7 hard fill the gift texts.
            File.WriteAllText(dataDir + "/web/balance/and/config/AppRaterJson_1.0v7.txt", "{\"minSessions\":2,\"minGames\":1,\"postponeSessions\":2,\"rateRewardHard\":7,\"rateRewardSoft\":70,\"feedbackMail\":\"a@b.org\",\"windowVariant\":1}");
            web = new LoopbackWebServer(dataDir + "/web");
            web.Start();
            Environment.SetEnvironmentVariable("UNITY_WEB_HOST", serve ? web.Url : "http://127.0.0.1:1");
        }

        /// <summary>
        /// Splitting on s gives one more piece than there are matches: "a x b x" split on "x" gives
        /// 3 pieces, hence 2.
        /// </summary>
        int Count(string s) { return log.ToString().Split(s).Length - 1; }

        static NewRaterController Window()
        {
            var go = new GameObject("Rater");
            go.SetActive(false);
            var w = go.AddComponent<NewRaterController>();
            // Every panel starts inactive, so State sees only what the rater turned on.
            GameObject P() { var p = new GameObject(); p.transform.SetParent(go.transform); p.SetActive(false); return p; }
            w.MainWindow = P(); w.FeedWindow = P(); w.ClaimWindow = P();
            w.giftSoftTextMain = P().AddComponent<TextMeshPro>(); w.giftHardTextMain = P().AddComponent<TextMeshPro>();
            w.giftSoftTextClaim = P().AddComponent<TextMeshPro>(); w.giftHardTextClaim = P().AddComponent<TextMeshPro>();
            w.feedbackText = P().AddComponent<TextMeshProUGUI>();
            return w;
        }

        // A new run: the menu, then the rater until its config fetch ends; the variant shown or -1.
        int Run(int sessions, int games, bool withMenu = true)
        {
            // The reset comes first so the session and game counts set next apply to the new run.
            Engine.Reset();
            PlayerPrefs.SetInt("sessionNumber", sessions);
            PlayerPrefs.SetInt("globalGameCount", games);
            if (withMenu)
            {
                var menu = new GameObject("Menu").AddComponent<MenuControl>();
                menu.raterWindow = w0 = Window();
                menu.rater2Window = w1 = Window();
            }
            RaterConfig before = RaterConfig.Current;
            int fails = Count("fetch failed");
            // A fetch counts as done on a new config object or an extra "fetch failed" line. The
            // loop allows about 400 frames of 5 ms each.
            Func<bool> done = () => RaterConfig.Current != before || Count("fetch failed") > fails;
            _ = StandartAppRaterNew.Instance;
            for (int i = 0; i < 400 && !done(); i++) { Engine.Frame(); Thread.Sleep(5); }
            Assert.True(done());
            Engine.Frame();
            // Returns 0 or 1 for whichever window is active, and -1 for none or when no menu was
            // built.
            return !withMenu ? -1 : w0.gameObject.activeSelf ? 0 : w1.gameObject.activeSelf ? 1 : -1;
        }

        static void State(NewRaterController w, string panels, int cash, int premium)
        {
            // The four flags are window, main, feedback and claim panels, so "1100" means open on
            // main and "1001" means open on claim.
            string B(GameObject g) => g.activeSelf ? "1" : "0";
            Assert.Equal(panels, B(w.gameObject) + B(w.MainWindow) + B(w.FeedWindow) + B(w.ClaimWindow));
            Assert.Equal(new[] { cash, premium }, new[] { PlayerData.GetCurrency(CurrencyType.Cash), PlayerData.GetCurrency(CurrencyType.Premium) });
        }

        [Fact]
        public void FetchedConfigDecidesShowVariantAndGifts()
        {
            Web(true);
            // With the fetched config, 3 sessions and 5 games show window 1. One session or zero
            // games show nothing, and without a menu nothing shows and no exception is logged.
            Assert.Equal(1, Run(3, 5));
            Assert.False(w0.gameObject.activeSelf);
            State(w1, "1100", 0, 0);
            Assert.Equal(-1, Run(1, 5));
            Assert.Equal(-1, Run(2, 0));
            Assert.Equal(-1, Run(2, 1, false));
            Assert.Equal(0, Count("Exception"));
            Assert.Equal(1, Run(2, 1));
            Assert.Equal("70 7 70 7", string.Join(" ", w1.giftSoftTextMain.text, w1.giftHardTextMain.text, w1.giftSoftTextClaim.text, w1.giftHardTextClaim.text));
            State(w1, "1100", 0, 0);
        }

        [Fact]
        public void FiveStarsRatesPaysAndNeverShowsAgain()
        {
            Web(false);
            // Without config, 2 sessions show nothing and 3 show window 0. Five stars log, open
            // the store, and pay 500 cash and 10 premium at once; Claim only closes, and the rater
            // stays hidden even at 40 and 40.
            Assert.Equal(-1, Run(2, 5));
            Assert.Equal(0, Run(3, 5));
            w0.MainStars();
            Assert.Equal(1, Count("Analytics: rater_5star"));
            Assert.Equal(1, Count("OpenURL: https://play.google.com/store/apps/details?id=com.example.dragracing"));
            State(w0, "1001", 500, 10);
            w0.Claim();
            State(w0, "0000", 500, 10);
            Assert.Equal(0, Count("rater_skip"));
            Assert.Equal(-1, Run(40, 40));
        }

        [Fact]
        public void FeedbackMailsTypedTextPaysAndPostpones()
        {
            Web(true);
            Assert.Equal(1, Run(2, 1));
            // The send path goes from main to feedback, mails the typed text to feedbackMail, and
            // pays the configured 70 and 7. Escape then closes without a skip. With
            // postponeSessions 2, a rater shown at session 2 stays hidden at 3 and shows again at
            // 4.
            w1.MainSend();
            State(w1, "1010", 0, 0);
            w1.feedbackText.text = "Too slow";
            w1.FeedSend();
            Assert.Equal(1, Count("Analytics: rater_feedback"));
            Assert.Equal(1, Count("Share intent: to a@b.org, subject \"Xtreme_racing2_feedback\", message \"Too slow\""));
            State(w1, "1001", 70, 7);
            Input.PressKey(KeyCode.Escape);
            Engine.Frame();
            State(w1, "0000", 70, 7);
            Assert.Equal(0, Count("rater_skip"));
            Assert.Equal(-1, Run(3, 1));
            Assert.Equal(1, Run(4, 1));
        }

        [Fact]
        public void EscapeOrClaimWithoutRewardLogsSkip()
        {
            Web(false);
            Assert.Equal(0, Run(3, 5));
            // The first Escape goes from main to closed, and the second changes nothing visible.
            // Closing without a reward logs exactly one skip, and Claim without a reward logs
            // another.
            for (int i = 0; i < 2; i++) { Input.PressKey(KeyCode.Escape); Engine.Frame(); }
            State(w0, "0000", 0, 0);
            Assert.Equal(1, Count("Analytics: rater_skip"));
            Assert.Equal(0, Run(3, 5));
            w0.Claim();
            Assert.Equal(2, Count("Analytics: rater_skip"));
        }
    }
}
