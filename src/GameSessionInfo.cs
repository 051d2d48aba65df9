/*
 * Reads counters stored in PlayerPrefs, each zero when unset, and increments the session count
 * once per process.
 */
using UnityEngine;

public static class GameSessionInfo
{
    /// <summary>
    /// The static flag makes any second StartSession call in the same process a no-op.
    /// </summary>
    static bool started;

    public static int sessionNumber { get { return PlayerPrefs.GetInt("sessionNumber", 0); } }
    public static int totalGameCount { get { return PlayerPrefs.GetInt("globalGameCount", 0); } }
    public static int gameBalance { get { return PlayerPrefs.GetInt("gameBalance", 0); } }
    public static int gamesWonInRow { get { return PlayerPrefs.GetInt("gamesWonInRow", 0); } }

    // Counts one session per run of the program.
    public static void StartSession()
    {
        if (started)
            return;
        started = true;
        PlayerPrefs.SetInt("sessionNumber", sessionNumber + 1);
        // Saving right away writes the new count to disk instead of waiting for a normal exit.
        PlayerPrefs.Save();
    }
}
