/*
 * Drives the connectivity plug-in through the DEVICE_NETWORK variable and the engine's frames. The
 * constructor clears the plug-in's static fields and subscribes got to state changes, so each test
 * starts without old instances or handlers. WaitFor sleeps and steps frames until enough changes
 * have arrived, because they come from a timer thread. The last tests cover the example scene's
 * buttons and calls that reach the device through the environment and the log.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using MIVEFEN.Connectivity;
using MIVEFEN.Connectivity.Internal;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests
{
    public class ConnectivityTests : EngineTest
    {
        /// <summary>
        /// Holds every state reported to OnNetworkStateChange, in order.
        /// </summary>
        readonly List<bool> got = new List<bool>();

        public ConnectivityTests()
        {
            // Statics outlive Engine.Reset: the destroyed flag, old handlers.
            foreach (var t in new[] { typeof(ConnectivityBase), typeof(NetworkStateReceiver), typeof(Connectivity) })
                foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(null, null);
            // The handler is added after the statics are cleared, so it is the only one listening.
            Connectivity.OnNetworkStateChange += got.Add;
        }

        /// <summary>
        /// The device's network state is read from this environment variable.
        /// </summary>
        static void Network(string state) { Environment.SetEnvironmentVariable("DEVICE_NETWORK", state); }

        // The plug-in watches on a timer thread; its messages arrive in a later frame.
        void WaitFor(int count)
        {
            // Tries at most 150 times with 10 ms of sleep and a frame each, about 1.5 s of wall
            // time, and stops early once count changes have arrived.
            for (int i = 0; i < 150 && got.Count < count; i++, Engine.Frame())
                Thread.Sleep(10);
        }

        [Fact]
        public void InstanceMakesOneOfEachAndAnswersFromTheDevice()
        {
            Network("offline");
            var c = Connectivity.Instance;
            Assert.Same(c, Connectivity.Instance);
            Engine.Frame();
            // Even after a frame, one Connectivity and one NetworkStateReceiver exist.
            Assert.Single(Object.FindObjectsOfType<Connectivity>());
            Assert.Single(Object.FindObjectsOfType<NetworkStateReceiver>());
            Assert.False(c.IsInternetConnected());
            // Each of online, wifi and mobile counts as connected.
            Assert.All(new[] { "online", "wifi", "mobile" }, s => { Network(s); Assert.True(c.IsInternetConnected()); });

            // A Connectivity made elsewhere is taken as the instance.
            Engine.Reset();
            // After a reset, a Connectivity added by hand becomes the instance, with no new one
            // created.
            var other = new GameObject("Other").AddComponent<Connectivity>();
            Assert.Same(other, Connectivity.Instance);
            Assert.True(other.IsInternetConnected());
        }

        [Fact]
        public void ChangesReachOnNetworkStateChange()
        {
            var seen = new List<bool>();
            // The base class event sees the same sequence as OnNetworkStateChange.
            ConnectivityBase.onNetworkStateChangeEvent += seen.Add;
            Network("wifi");
            Assert.True(Connectivity.Instance != null);
            WaitFor(1);
            Network("mobile");
            WaitFor(2);
            Network("offline");
            WaitFor(3);
            // Changing from wifi to mobile still reports a second true.
            Assert.Equal(new[] { true, true, false }, got);
            Assert.Equal(got, seen);
        }

        [Fact]
        public void PauseDeregistersAndResumeRegistersAgain()
        {
            Network("online");
            Assert.True(Connectivity.Instance != null);
            WaitFor(1);
            Engine.ApplicationPause(true);
            // While paused, the change to offline is not delivered; after resuming, it arrives as
            // the second entry.
            Network("offline");
            WaitFor(2);
            Assert.Single(got);
            Engine.ApplicationPause(false);
            WaitFor(2);
            Assert.Equal(new[] { true, false }, got);
        }

        [Fact]
        public void AfterADestroyNewOnesSkipSetup()
        {
            var first = new GameObject("First").AddComponent<ConnectivityExample>();
            Object.Destroy(first.gameObject);
            // After both the example's object and the receiver are destroyed, a later Instance
            // still works but creates no new receiver.
            Object.Destroy(Object.FindObjectOfType<NetworkStateReceiver>().gameObject);
            Engine.Frame();
            Assert.True(Connectivity.Instance != null);
            Assert.True(Object.FindObjectOfType<NetworkStateReceiver>() == null);
        }

        [Fact]
        public void ExampleSceneDrawsItsFourButtons()
        {
            SceneManager.LoadScene("ConnectivityExample");
            Engine.Frames(2);
            // The example draws exactly these four buttons, in this order.
            Assert.Equal(new[] { "Is conn?", "Is conn\nWIFI?", "Is conn\nMobile?", "Is conn\nFast?" }, GUI.Controls.Select(c => c.label));
            Assert.True(Object.FindObjectOfType<NetworkStateReceiver>() != null);
            string log = Logged(() =>
            {
                foreach (var state in new[] { "wifi", "mobile" })
                {
                    Network(state);
                    // The click passes a space where the drawn label has a line break, and the
                    // click is still expected to succeed.
                    Assert.True(GUI.Click("Is conn Fast?"));
                    Engine.Frame();
                }
            });
            // Wifi is logged as fast and mobile as not fast.
            Assert.Equal(new[] { "IsConnectedFast True", "IsConnectedFast False" }, log.Split(Environment.NewLine).Where(l => l.StartsWith("IsConnectedFast")));
        }

        [Fact]
        public void AndroidCallsReachTheDevice()
        {
            // The bundle version code is read from DEVICE_VERSION_CODE.
            Environment.SetEnvironmentVariable("DEVICE_VERSION_CODE", "42");
            Assert.Equal(42, VersionChecker.GetBundleVersionCode());

            string log = Logged(() => SharePlugin.Share("a@b.c", "Hi", "Text", "f.png", true));
            Assert.Contains("to a@b.c, subject \"Hi\", message \"Text\", file f.png, email apps only True", log);

            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
            // LocaleGetter is found by name in the plug-in assembly and called through reflection;
            // it should return the current culture's name.
            try { Assert.Equal("fr-FR", typeof(Connectivity).Assembly.GetType("MIVEFEN.Ads.Internal.LocaleGetter").GetMethod("GetLocale").Invoke(null, null)); }
            finally { CultureInfo.CurrentCulture = culture; }
        }
    }
}
