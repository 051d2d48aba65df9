/*
 * Singleton behaviour that decides when the rating prompt appears. Instance creates a kept
 * GameObject and calls the subclass Init, which stores the figure providers and callbacks and then
 * runs CheckAndShow. SetConfigUrlOverride holds that check off until FetchConfig finishes, and
 * then reruns it. HighAction marks the game as rated and opens the store URL; LowAction postpones
 * the prompt by postponeSessions sessions. Both of these gates persist in PlayerPrefs across
 * launches, while the shown flag lasts only for this instance.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

namespace MIVEFEN.Rater.Standard
{
    // Rate-the-game prompt: show() runs once per session when every provided figure reaches the
    // config's threshold, canShow() agrees, and the player has neither rated nor postponed.
    public abstract class StandardRaterBase<T> : MonoBehaviour where T : StandardRaterBase<T>
    {
        /// <summary>
        /// These are PlayerPrefs keys; changing them loses stored ratings and postponements.
        /// </summary>
        const string RatedKey = "rater_rated";
        const string PostponedUntilKey = "rater_postponedUntil";

        static T instance;

        /// <summary>
        /// Any of these providers may be null, and a null one counts as reached in Reached.
        /// </summary>
        Func<int> sessionNumber, totalGameCount, gameBalance, gamesWonInRow;
        Func<bool> canShow;
        Action show;
        /// <summary>
        /// shown makes the prompt appear at most once per instance; fetching is true while a config
        /// request is in flight.
        /// </summary>
        bool shown, fetching;

        public static T Instance
        {
            get
            {
                // Unity's bool conversion also treats a destroyed component as missing, so a fresh
                // object is created then.
                if (!instance)
                {
                    var go = new GameObject(typeof(T).Name);
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<T>();
                    instance.Init();
                }
                return instance;
            }
        }

        // Subclasses set the config source and call the six-argument Init here; with a config URL override
        // the show check waits for the fetch, and falls back to the defaults when it fails.
        public abstract void Init();

        protected void Init(Func<int> sessionNumber, Func<int> totalGameCount, Func<int> gameBalance, Func<int> gamesWonInRow, Func<bool> canShow, Action show)
        {
            this.sessionNumber = sessionNumber;
            this.totalGameCount = totalGameCount;
            this.gameBalance = gameBalance;
            this.gamesWonInRow = gamesWonInRow;
            this.canShow = canShow;
            this.show = show;
            // The check runs at once, so a subclass must call SetConfigUrlOverride before this
            // call if it wants the fetched config to decide.
            CheckAndShow();
        }

        public void SetConfigUrlOverride(string url)
        {
            // This is set before the coroutine starts, so any CheckAndShow that runs in between
            // returns early.
            fetching = true;
            StartCoroutine(FetchConfig(url));
        }

        IEnumerator FetchConfig(string url)
        {
            UnityWebRequest request = UnityWebRequest.Get(url);
            yield return request.SendWebRequest();
            // On a network or HTTP error, RaterConfig.Current stays as it was.
            if (request.isNetworkError || request.isHttpError)
                Debug.LogWarning("[Rater] Config fetch failed (" + request.error + "), keeping the defaults.");
            else
            {
                try
                {
                    // A config that parses replaces the old one whole; keys it lacks are not taken
                    // from the earlier config.
                    RaterConfig.Current = JsonUtility.FromJson<RaterConfig>(request.downloadHandler.text);
                }
                catch (Exception e)
                {
                    Debug.LogWarning("[Rater] Bad config, keeping the defaults: " + e.Message);
                }
            }
            // Cleared on success and on failure alike, so the postponed check always runs once the
            // request completes.
            fetching = false;
            CheckAndShow();
        }

        static bool Reached(Func<int> figure, int threshold)
        {
            // Example: a balance of 40 with minBalance 50 is not reached, so the prompt stays
            // hidden.
            return figure == null || figure() >= threshold;
        }

        public bool IsRated
        {
            get { return PlayerPrefs.GetInt(RatedKey, 0) == 1; }
        }

        public bool IsPostponed
        {
            // With no stored value the limit is 0. Example: LowAction in session 4 with
            // postponeSessions 3 stores 7, so sessions 4 to 6 are postponed and session 7 may show
            // the prompt.
            get { return GameSessionInfo.sessionNumber < PlayerPrefs.GetInt(PostponedUntilKey, 0); }
        }

        void CheckAndShow()
        {
            RaterConfig c = RaterConfig.Current;
            // Cheap flag checks come first, then the thresholds, and canShow is called last, only
            // when every other condition passes.
            if (fetching || shown || show == null || IsRated || IsPostponed)
                return;
            if (!Reached(sessionNumber, c.minSessions) || !Reached(totalGameCount, c.minGames)
                || !Reached(gameBalance, c.minBalance) || !Reached(gamesWonInRow, c.minWinsInRow))
                return;
            if (canShow != null && !canShow())
                return;
            // Set before show() so that a CheckAndShow reached from inside show cannot show the
            // prompt a second time.
            shown = true;
            show();
        }

        public void HighAction()
        {
            // The rated flag is stored even when no store URL is configured.
            PlayerPrefs.SetInt(RatedKey, 1);
            PlayerPrefs.Save();
            string url = RaterConfig.Current.storeUrl;
            if (!string.IsNullOrEmpty(url))
                Application.OpenURL(url);
        }

        public void LowAction()
        {
            // This overwrites any earlier postponement rather than extending it.
            PlayerPrefs.SetInt(PostponedUntilKey, GameSessionInfo.sessionNumber + RaterConfig.Current.postponeSessions);
            PlayerPrefs.Save();
        }
    }
}
