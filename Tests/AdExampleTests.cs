/*
 * Plays the ad example through the engine host. The tests load scenes, advance simulated time,
 * click drawn GUI controls by label, and check the active scene and the ad manager's debug string.
 * The helpers step two frames after loads and clicks. StartGame is the shared path from the menu
 * into Pong that later tests build on.
 */
using System;
using MIVEFEN.Ads;
using MIVEFEN.Ads.Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
    public class AdExampleTests : EngineTest
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so the device is set online before every test.
        /// </summary>
        public AdExampleTests() { Environment.SetEnvironmentVariable("DEVICE_NETWORK", "online"); }

        static string Scene => SceneManager.GetActiveScene().name;
        static string Ads => AdManagerExample.Instance.GetDebugString();
        /// <summary>
        /// Matches by prefix against the controls drawn in the last frame.
        /// </summary>
        static bool Drawn(string label) => GUI.Controls.Exists(c => c.label.StartsWith(label));
        static Rigidbody2D Body(string name) => GameObject.Find(name).GetComponent<Rigidbody2D>();

        static void Click(string label)
        {
            Assert.True(GUI.Click(label));
            // Two frames after the click let the handler run and its results show in the next
            // drawn GUI.
            Engine.Frames(2);
        }

        static void Load(string scene)
        {
            SceneManager.LoadScene(scene);
            Engine.Frames(2);
        }

        static void Is(string scene, string ads)
        {
            Assert.Equal(scene, Scene);
            // A substring match, so a check can hold several lines of the debug string joined by
            // "\n".
            Assert.Contains(ads, Ads);
        }

        /// <summary>
        /// The game_enter ad is not ready on arrival and is ready one second later. Clicking Start
        /// game shows the interstitial while still in the menu, and 1.5 s later the game scene is
        /// active.
        /// </summary>
        static void StartGame()
        {
            Load("MenuSceneExample");
            Assert.True(Drawn("Cant show\ngame_enter"));
            Engine.Seconds(1);
            Assert.True(Drawn("Show\ngame_enter"));
            Click("Start game");
            Is("MenuSceneExample", "Interstitial: showing");
            Assert.Contains("gameplay_exit: 1", Ads);
            Engine.Seconds(1.5f);
            Assert.Equal("GameSceneExample", Scene);
        }

        [Fact]
        public void LoaderShowsEntryInterstitialThenLeavesTheMenu()
        {
            Load("Loader");
            Engine.Seconds(0.5f);
            // Half a second in, the loader shows its load time and the menu's button is not drawn
            // yet.
            Assert.True(Drawn("Load time: 0.01") && !Drawn("Start game"));
            Engine.Seconds(1);
            Is("MenuSceneExample", "Interstitial: showing");
            // The Loader object survives into the menu while the entry interstitial shows, and is
            // gone 1.5 s later.
            Assert.True(GameObject.Find("Loader"));
            Engine.Seconds(1.5f);
            Assert.False(GameObject.Find("Loader"));
            Assert.True(Drawn("Start game") && InstantVideo.instance.canShow && DebugPrinter.instance.enabled);
        }

        [Fact]
        public void CustomPrefsWaitForTheButtonAndKeepCounters()
        {
            for (int run = 1; run <= 2; run++)
            {
                // The second run resets the engine but expects fuel_used=2, so the counter must
                // carry over through PlayerPrefs.
                Engine.Reset();
                // The settings asset is changed before the loader runs, so the loader sees custom
                // prefs switched on.
                Resources.Load<ExampleSettings>("ExampleSettings").usesCustomPrefs = true;
                Load("Loader");
                Engine.Seconds(2);
                Assert.Contains("Init: waiting for prefs", Ads);
                Click("Mark prefs ready");
                Assert.False(Drawn("Mark prefs ready"));
                Engine.Seconds(3);
                Click("Trigger fuel_used");
                Assert.Equal("fuel_used=" + run, PlayerPrefs.GetString("MIVEFEN.Ads.counters"));
            }
        }

        [Fact]
        public void MenuQuitsAndLaunchesTheChosenMediationTest()
        {
            // ADS_MEDIATION chooses which mediation test scene the menu's launch button opens.
            Environment.SetEnvironmentVariable("ADS_MEDIATION", "heyzap");
            Load("MenuSceneExample");
            Click("Quit game");
            // Quitting only raises the flag, so the menu keeps running and can still be clicked.
            Assert.True(Engine.QuitRequested);
            Click("Launch Heyzap test");
            Assert.Equal("HeyzapTest", Scene);
        }

        [Fact]
        public void StartGameShowsGameEnterBeforePong() { StartGame(); }

        [Fact]
        public void BallWaitsLaunchesAndAMissScores()
        {
            Load("GameSceneExample");
            var ball = Body("Ball");
            // The ball rests for at least 1.9 s and has launched by 2.1 s; only the sizes of the
            // velocity parts are compared, not their signs.
            Engine.Seconds(1.9f);
            Assert.Equal(Vector2.zero, ball.velocity);
            Engine.Seconds(0.2f);
            Assert.Equal(new Vector2(8, 6), new Vector2(Math.Abs(ball.velocity.x), Math.Abs(ball.velocity.y)));
            var gc = GameController.instance;
            // Runs at most 900 frames and stops at the first point scored.
            for (int i = 0; i < 900 && gc.playerScore + gc.aiScore == 0; i++)
                Engine.Frame();
            Assert.Equal(gc.aiScore + " " + gc.playerScore, gc.aiScoreLabel.text + " " + gc.playerScoreLabel.text);
            Assert.Equal(1, gc.aiScore + gc.playerScore);
            // After a point, the ball is back at the origin and at rest.
            Assert.Equal((Vector2.zero, Vector2.zero), (ball.position, ball.velocity));
        }

        [Fact]
        public void RestartAndQuitShowAdsAndBlockPresses()
        {
            StartGame();
            Engine.Seconds(1);
            var first = GameController.instance;
            Click("Restart game");
            Assert.True(first.adOverlay.activeSelf);
            // While the restart ad shows, Quit and another Restart are ignored: exit and restart
            // each count only once.
            Click("Quit to mm");
            Click("Restart game");
            Is("GameSceneExample", "exit: 1\ngameplay_restart: 1");
            Engine.Seconds(1.5f);
            // The restart reloads the game scene, so a new GameController has taken over.
            Assert.NotEqual(first, GameController.instance);
            Engine.Seconds(1);
            Click("Quit to mm");
            Assert.Contains("gameplay_exit: 2", Ads);
            Engine.Seconds(1.5f);
            Is("MenuSceneExample", "Banner: shown\nRewarded video: none");
            Engine.Seconds(2);
            Assert.Contains("Rewarded video: loaded", Ads);
        }

        [Fact]
        public void PaddleHitSpinIsClampedAndPaddlesStayInRange()
        {
            Load("GameSceneExample");
            var ball = Body("Ball");
            // Each pair gives the ball's incoming y velocity and the value expected after the
            // player paddle returns it. 4 becomes 6, while ±12 stops at ±15, where the spin is
            // clamped.
            foreach (var (vy, after) in new[] { (4f, 6f), (12f, 15f), (-12f, -15f) })
            {
                ball.position = new Vector2(-7, 0);
                ball.velocity = new Vector2(-8, vy);
                Engine.Frames(8);
                Assert.Equal(new Vector2(8, after), ball.velocity);
            }
            // A pointer high on the screen and one at its bottom edge move the player paddle to
            // its upper and lower positions.
            Input.SetPointer(new Vector2(100, 600), true);
            Engine.Frame();
            Assert.Equal(10 / 3f, GameObject.Find("Player").transform.position.y, 4);
            Input.SetPointer(new Vector2(100, 0), true);
            Engine.Frame();
            Assert.Equal(-3.21f, GameObject.Find("Player").transform.position.y);
            ball.position = new Vector2(0, -4.5f);
            ball.velocity = Vector2.zero;
            Engine.Frames(40);
            // The AI follows the ball downward but stops at the same lower position as the player.
            Assert.Equal(new Vector3(8, -3.21f, 0), GameObject.Find("AI").transform.position);
        }
    }
}
