// Stand-in for MIVEFEN.Ads.AdManagerBase: ad manager singleton with counters per trigger (kept in prefs), a simulated
// interstitial (loaded 1 s of frame time after Init, dismissed 1.5 s after showing), banner and rewarded video, all logged.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using MIVEFEN.Ads.Internal;

namespace MIVEFEN.Ads {
    public class AdManagerBase<T> : MonoBehaviour where T : AdManagerBase<T> {
        const string Key = "MIVEFEN.Ads.counters";
        static T instance;
        public static event Action InterstitialDismissedEvent;

        Action<string, string> save;
        Func<string, string> load;
        bool initCalled, initFinished, customPrefs, prefsReady, sceneLoaded, banner, rewarded;
        string interstitial = "none";
        float due;
        readonly Dictionary<string, int> counters = new Dictionary<string, int>();

        static AdManagerBase() { Engine.Resetting += () => { instance = null; InterstitialDismissedEvent = null; }; }

        public static T Instance {
            get {
                if (!instance) {
                    var go = new GameObject(typeof(T).Name);
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<T>();
                }
                return instance;
            }
        }

        static void Log(string message) { if (Parameters.logsEnabled) Debug.Log("Ads: " + message); }

        public static bool IsInterstitialReady() => instance && instance.interstitial == "loaded";

        // As the connectivity plug-in sees it (DEVICE_NETWORK, else the machine's interfaces).
        public static bool IsConnected() => AndroidPlugins.ConnectivityPlugin.isConnected();

        public void SetCustomPrefsMethods(Action<string, string> saveMethod, Func<string, string> loadMethod) {
            save = saveMethod;
            load = loadMethod;
            customPrefs = true;
        }

        public void Init() {
            if (initCalled) return;
            initCalled = true;
            Log("init (" + AdHelper.MediationSrc + ")");
            if (!customPrefs || prefsReady) Begin();
        }

        public void MarkCustomPrefsReady() {
            if (prefsReady) return;
            prefsReady = true;
            Log("custom prefs ready");
            if (initCalled) Begin();
        }

        public void MarkSceneLoaded() => sceneLoaded = true;

        // Init finishes with the first interstitial load, whether it succeeds or fails.
        public bool IsInitFinished() => initFinished;

        // Reads the saved counters ("trigger=n;...") and starts loading the interstitial.
        void Begin() {
            foreach (var pair in ((customPrefs ? load(Key) : PlayerPrefs.GetString(Key)) ?? "").Split(';')) {
                int eq = pair.LastIndexOf('=');
                if (eq > 0 && int.TryParse(pair.Substring(eq + 1), out int n)) Add(pair.Substring(0, eq), n);
            }
            Load();
        }

        void Load() {
            interstitial = "loading";
            due = Time.realtimeSinceStartup + 1f;
        }

        void Update() {
            if (Time.realtimeSinceStartup < due) return;
            if (interstitial == "loading") {
                interstitial = IsConnected() ? "loaded" : "failed";
                Log("interstitial " + interstitial);
                initFinished = true;
                due = Time.realtimeSinceStartup + 5f;
            } else if (interstitial == "failed") {
                Load();
            } else if (interstitial == "showing") {
                Log("interstitial dismissed");
                Load();
                if (InterstitialDismissedEvent != null) InterstitialDismissedEvent();
            }
        }

        public void IncrementCountersForTrigger(string triggerName, int amount) {
            Log("counter " + triggerName + " = " + Add(triggerName, amount));
            if (interstitial == "none") return; // counters not read yet
            string text = string.Join(";", counters.Select(kv => kv.Key + "=" + kv.Value));
            if (customPrefs) save(Key, text);
            else { PlayerPrefs.SetString(Key, text); PlayerPrefs.Save(); }
        }

        public bool CanShowInGameInterstitial(string showTriggerName) => initFinished && interstitial == "loaded";
        public bool CanShowEntryInterstitial() => CanShowInGameInterstitial("app_entry");
        public bool TryShowEntryInterstitial() => ShowInGameInterstitial("app_entry");

        public bool ShowInGameInterstitial(string showTriggerName) {
            bool can = CanShowInGameInterstitial(showTriggerName);
            Log("interstitial " + (can ? "shown (" : "not ready (") + showTriggerName + ")");
            if (can) {
                interstitial = "showing";
                due = Time.realtimeSinceStartup + 1.5f;
            }
            return can;
        }

        public void CreateStandardBanner() { banner = true; Log("banner shown"); }
        public void DestroyBanner() { if (banner) Log("banner destroyed"); banner = false; }

        // Reached by name through Invoke.
        public void RefreshRewardedVideo() {
            rewarded = IsConnected();
            Log("rewarded video " + (rewarded ? "loaded" : "failed"));
        }

        public string GetDebugString() {
            return "Mediation: " + AdHelper.MediationSrc
                + "\nInit: " + (initFinished ? "finished" : !initCalled ? "not called" : customPrefs && !prefsReady ? "waiting for prefs" : "loading")
                + "\nCustom prefs: " + (customPrefs ? (prefsReady ? "ready" : "not ready") : "no")
                + "\nScene loaded: " + sceneLoaded + "\nInterstitial: " + interstitial + "\nBanner: " + (banner ? "shown" : "none")
                + "\nRewarded video: " + (rewarded ? "loaded" : "none") + "\nCounters:"
                + string.Concat(counters.Select(kv => "\n" + kv.Key + ": " + kv.Value));
        }

        int Add(string key, int amount) => counters[key] = counters.GetValueOrDefault(key) + amount;
    }
}
