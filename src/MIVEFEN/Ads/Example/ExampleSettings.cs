using UnityEngine;

namespace MIVEFEN.Ads.Example {

    /// <summary>
    /// ScriptableObject asset holding the data the example scene's console uses. Trigger names
    /// match the native ones.
    /// </summary>
    public class ExampleSettings : ScriptableObject {
        //data used by example scene for console, naming things same as native so that less confusion and support questions from our devreps
        public string[] counterTriggers = new string[] { "fuel_used", "gameplay_enter", "gameplay_exit" };
        public string[] showTriggers = new string[] { "game_enter", "game_exit", "rawr" };

        //mock random chance
        public float mockInterstitialReceiveDelay;
        public bool mockInterstitialReceiveResult;

        public bool usesCustomPrefs;

        public string mockLocale;

    }
}
