/*
 * Serializable holder of session timing state: elapsed duration, three countdowns and their
 * matching interval settings.
 */
using UnityEngine;

namespace MIVEFEN.Ads.Internal
{
    [System.Serializable]
    class SessionDurationInfo
    {
        internal float duration;
        internal int timeUnitsToIncrement;
        internal float timeUntilIncrement;
        internal float timeUntilSave;
        internal float timeUntilRefresh;
        internal float incrementTime = 1f;
        internal float saveTime = 60f;
        internal float configRefreshTime = 60f;

        internal void Refresh()
        {
            // `RoundToInt` rounds halves to the even integer, so an `incrementTime` of 1f gives 1
            // and 2.5f gives 2.
            timeUnitsToIncrement = Mathf.RoundToInt(incrementTime);
        }
    }
}
