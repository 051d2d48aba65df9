/*
 * Holds the rater thresholds, store URL, rewards, feedback address and window variant. JsonUtility
 * fills these public fields, so their names must match the JSON keys.
 */
using System;
using UnityEngine;

namespace MIVEFEN.Rater.Standard
{
    // The rater's settings (JsonUtility fields). Current starts as the resource RaterConfig.json and is
    // replaced by a successfully fetched config.
    [Serializable]
    public class RaterConfig
    {
        public int minSessions = 3;
        public int minGames = 5;
        public int minBalance;
        public int minWinsInRow;
        public int postponeSessions = 3;
        public string storeUrl;
        public int rateRewardHard;
        public int rateRewardSoft;
        public string feedbackMail;
        public int windowVariant;

        static RaterConfig current;

        public static RaterConfig Current
        {
            get
            {
                // Loaded lazily on the first read. A missing resource gives a config with the
                // field initializer values, and assigning null through the setter makes the next
                // read load the resource again.
                if (current == null)
                {
                    TextAsset asset = Resources.Load<TextAsset>("RaterConfig");
                    current = asset != null ? JsonUtility.FromJson<RaterConfig>(asset.text) : new RaterConfig();
                }
                return current;
            }
            set { current = value; }
        }
    }
}
