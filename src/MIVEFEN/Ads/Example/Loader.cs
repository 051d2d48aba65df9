using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

namespace MIVEFEN.Ads.Example {
    /// <summary>
    /// Startup object that outlives the first scene change, sets up ads and loads the menu, then
    /// destroys itself.
    /// </summary>
    public class Loader : MonoBehaviour {
        private float sceneLoadTime;
        public bool usesCustomPrefs;
        public bool prefsReady;
        private bool interstitialShowing;

        private ExampleSettings settings;

        // Initialises the ads, loads the menu scene and shows an entry interstitial if allowed.
        private IEnumerator Start() {
            // Required because the scene load below runs in single mode and unloads this scene;
            // without it this object and its Start coroutine would be destroyed.
            DontDestroyOnLoad(gameObject);
            // Requires an ExampleSettings asset in a Resources folder; without one, settings is
            // null and the next line throws.
            settings = Resources.Load<ExampleSettings>("ExampleSettings");
            usesCustomPrefs = settings.usesCustomPrefs;
		
            if (usesCustomPrefs) {
                // Hook up your custom default getter/setters before you get any access to the static instance.
                AdManagerBase<AdManagerExample>.Instance.SetCustomPrefsMethods(CustomSave, CustomLoad);
                // Your method to mark the prefs as ready. This is a Coroutine, since you must wait for it.   
                StartCoroutine(MarkPrefsAsReadyWhenReady());
            }
            AdManagerBase<AdManagerExample>.Instance.Init();
            // Give the ad scripts a chance to initialise.
            yield return null;
            yield return null;
            // Load scene in the background, asynchronously.
            yield return StartCoroutine(LoadScene());
            // Mark the scene as loaded.
            AdManagerBase<AdManagerExample>.Instance.MarkSceneLoaded();
            // Even if the scene is loaded, wait for the ads to finish loading before you continue.
            while (!AdManagerBase<AdManagerExample>.Instance.IsInitFinished()) {
                yield return null;
            }
            // Request an entry interstitial in this coroutine.
            yield return StartCoroutine(ShowEntryIfPossible());
            // Destroy the Loader gameObject and all its components.
            Autodestruct();
        }

        /// <summary>
        /// Loads in single mode, replacing the current scene. sceneLoadTime uses real time since
        /// startup, so the time scale does not affect it.
        /// </summary>
        private IEnumerator LoadScene() {
            AsyncOperation loadOp = SceneManager.LoadSceneAsync("MenuSceneExample");
            var sceneLoadStartTime = Time.realtimeSinceStartup;
            while (!loadOp.isDone) {
                yield return null;
                sceneLoadTime = Time.realtimeSinceStartup - sceneLoadStartTime;
            }
        }
	
        /// <summary>
        /// Ends only once prefsReady turns true, either through the OnGUI button or by setting the
        /// public field.
        /// </summary>
        private IEnumerator MarkPrefsAsReadyWhenReady() {
            while (!prefsReady) {
                yield return null;
            }
            AdManagerBase<AdManagerExample>.Instance.MarkCustomPrefsReady(); 
        }
	
        // Attempt to show an entry interstitial if the current settings allow for it.
        private IEnumerator ShowEntryIfPossible() {
            if (AdManagerBase<AdManagerExample>.Instance.CanShowEntryInterstitial()) {
                if (AdManagerBase<AdManagerExample>.IsInterstitialReady()) {
                    // Subscribed before the show call so that a quick dismissal is not missed.
                    AdManagerBase<AdManagerExample>.InterstitialDismissedEvent += EntryInterstitialClosed;
                    interstitialShowing = AdManagerBase<AdManagerExample>.Instance.TryShowEntryInterstitial();
                    if (!interstitialShowing) AdManagerBase<AdManagerExample>.InterstitialDismissedEvent -= EntryInterstitialClosed;
                }
            }
            // If the interstitial is showing, wait with termination of this coroutine and with load screen destruction 
            // until the user has closed the interstitial.
            while (interstitialShowing) {
                yield return null;
            }
        }
	
        // Remember to unsubscribe to events in your own projects, otherwise you may suffer memory leaks.
        private void EntryInterstitialClosed() {
            AdManagerBase<AdManagerExample>.InterstitialDismissedEvent -= EntryInterstitialClosed;
            interstitialShowing = false;
        }

        // Kills the load screen, destroying the object and all its components.
        private void Autodestruct() {
            Destroy(gameObject);
        }

        private void OnGUI() {
            GUIGrid.Box(0, 3, 2, 1, "Load time: " + sceneLoadTime);
            // The button appears only while custom prefs are still pending; clicking it releases
            // MarkPrefsAsReadyWhenReady.
            if (usesCustomPrefs && !prefsReady && GUIGrid.Button(2, 3, 2, 1, "Mark prefs ready")) {
                prefsReady = true;
            }
        }

        // Custom prefs method for saving default values.
        private void CustomSave(string key, string value) {
            PlayerPrefs.SetString(key, value);
            // Saves to disk after every write, so each stored value survives an abrupt quit.
            PlayerPrefs.Save();
        }

        // Custom prefs method for loading default values.
        private string CustomLoad(string key) {
            return PlayerPrefs.GetString(key);
        }

        private void OnEnable() {
            // Disable this object's AudioListener once a scene has loaded, to avoid having two of them.
            SceneManager.sceneLoaded += OnLevelFinishedLoading;
        }
        private void OnDisable() {
            SceneManager.sceneLoaded -= OnLevelFinishedLoading;
        }
	
        /// <summary>
        /// Runs for every scene loaded while this object is enabled, including the menu scene.
        /// </summary>
        private void OnLevelFinishedLoading(Scene scene, LoadSceneMode mode) {
            var al = GetComponent<AudioListener>();
            if (al) {
                al.enabled = false;
            }
        }
    }
}
