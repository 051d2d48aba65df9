/*
 * Fetches Firebase Remote Config with a time cap and records the outcome in two PlayerPrefs flags,
 * so the flags persist across sessions. DownloadConfig is a coroutine that only fetches, and
 * ReDownloadAndActivate runs it and then applies the fetched values through FirebaseHelper. The
 * class also holds the key strings that are used for PlayerPrefs and config lookups.
 */
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using Firebase.RemoteConfig;
using MIVEFEN.Connectivity;
using MIVEFEN.ProjectPluginParameters;
using UnityEngine;

public class LoadConfigGame : MonoBehaviour
{
    /// <summary>
    /// Seconds of summed Time.deltaTime, so this is scaled frame time rather than real time.
    /// </summary>
    public const float maxTimeDownload = 3f;

    public static string url
    {
        get
        {
            return ParameterManager.Instance.Get("start_enable_url");
        }
    }
    /// <summary>
    /// Stored as 1 or 0, and it reads false when the key has never been written.
    /// </summary>
    public static bool downloadSuccessful
    {
        get
        {
            return PlayerPrefs.GetInt(downloadSuccessfulPrefsPrefix, 0) == 1 ? true : false;
        }
        set
        {
            PlayerPrefs.SetInt(downloadSuccessfulPrefsPrefix, value ? 1 : 0);
        }
    }
    /// <summary>
    /// Set to true after any online fetch attempt, whether or not it succeeded.
    /// </summary>
    public static bool initDonwload
    {
        get
        {
            return PlayerPrefs.GetInt(initDonwloadPrefsPrefix, 0) == 1 ? true : false;
        }
        set
        {
            PlayerPrefs.SetInt(initDonwloadPrefsPrefix, value ? 1 : 0);
        }
    }
    public static string TAG {
        get {
            return "[LoadConfig] ";
        }
    }

    /// <summary>
    /// Of these keys, only downloadSuccessfulPrefsPrefix and initDonwloadPrefsPrefix are read
    /// inside this class.
    /// </summary>
    public static string startEnablePrefsPrefix = "startEnable";
    public static string inputManualPrefsPrefix = "inputManual";
    public static string contentSwitchPrefsPrefix = "contentSwitch";
    public static string downloadSuccessfulPrefsPrefix = "downloadSuccessful";
    public static string initDonwloadPrefsPrefix = "InitDonwload";
    public static string tutGirlPrefsPrefix = "ab_popgirl";
    public static string tut_time_multiplier = "tut_time_multiplier";
    public static string range_perfect_2nd = "range_perfect_2nd";
    public static string range_perfect_third = "range_perfect_third";
    public static string perfect_to_ramp_2nd = "perfect_to_ramp_2nd";
    public static string perfect_to_ramp_third = "perfect_to_ramp_third";
    public static string privacy_policy_window = "privacy_policy_window";
    public static string gift_trigger = "gift_trigger";
    public static string gift_soft_amount = "gift_soft_amount";
    public static string gift_hard_amount = "gift_hard_amount";
    public static string gift_car_id = "gift_car_id";

    public static IEnumerator DownloadConfig()
    {
        // When offline, neither flag is written, so values from an earlier run remain.
        if(Connectivity.Instance.IsInternetConnected()){
            float timer = 0;
            Task asyncOp = FirebaseRemoteConfig.FetchAsync(FirebaseHelper.Expiration());
            // Polls once per frame, which at 60 fps is about 180 frames before giving up. Giving
            // up does not cancel the task.
            while(!asyncOp.IsCompleted && timer < maxTimeDownload){
                timer += Time.deltaTime;
                yield return null;
            }
    
            // Only a fetch that completed without a fault counts; a timeout or a fault does not.
            downloadSuccessful = asyncOp.IsCompletedSuccessfully;
        
            initDonwload = true;
        }
        yield return null;
    }

    public static IEnumerator ReDownloadAndActivate(){
        // Runs the fetch to its end first, then activates whatever was last fetched, even after a
        // timeout.
        yield return DownloadConfig();
        FirebaseRemoteConfig.ActivateFetched();
        FirebaseHelper.SetFirebaseValues();
        FirebaseHelper.SetDevMode(false);
    }
}

[System.Serializable]
public class ConfigGame
{
    public bool startEnable;
    public bool inputManual;
    public string contentSwitch;
}
