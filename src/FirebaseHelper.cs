/*
 * Registers default Firebase Remote Config values once, copies the current config values into
 * static Global fields, and sets developer mode along with a stored expiration span.
 * InitConfigDefaults should run before SetFirebaseValues so that each key read there has a
 * fallback; every key read has a matching default. SetDevMode stores the span that Expiration
 * returns, which is a zero TimeSpan until SetDevMode is first called.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Firebase;
using Firebase.RemoteConfig;


public static class FirebaseHelper
{
    public static bool editorInputManual = false;
    public static bool editorStartEnable = false;
    public static string editorContentSwitch = "2";
    public const string TutGirlKey = "pop_girl";
    static TimeSpan expiration;
    /// <summary>
    /// Guards against adding the same dictionary keys and calling SetDefaults a second time, so
    /// repeated calls to InitConfigDefaults do nothing.
    /// </summary>
    static bool defaultsSet = false;
    public static void InitConfigDefaults()
    {
        if (!defaultsSet)
        {
            System.Collections.Generic.Dictionary<string, object> defaults =
        new System.Collections.Generic.Dictionary<string, object>();

            defaults.Add("startEnable", false);
            defaults.Add("inputManual", false);
            defaults.Add("contentSwitch", "2");
            // Stored as an int but read back through LongValue and then cast to int.
            defaults.Add(TutGirlKey, 2);
            defaults.Add(LoadConfigGame.tut_time_multiplier, 1.3);
            defaults.Add(LoadConfigGame.range_perfect_2nd, 1.2);
            defaults.Add(LoadConfigGame.range_perfect_third, 1.2);
            defaults.Add(LoadConfigGame.perfect_to_ramp_2nd, 1.5);
            defaults.Add(LoadConfigGame.perfect_to_ramp_third, 1.5);
            defaults.Add(LoadConfigGame.privacy_policy_window, "minimalistic");
            defaults.Add(LoadConfigGame.gift_trigger, "0");
            defaults.Add(LoadConfigGame.gift_soft_amount, 1000);
            defaults.Add(LoadConfigGame.gift_hard_amount, 50);
            defaults.Add(LoadConfigGame.gift_car_id, 0);
            defaults.Add("will_churn", false);
            FirebaseRemoteConfig.SetDefaults(defaults);
            defaultsSet = true;
        }
    }
    public static void SetFirebaseValues()
    {
        var configKeys = FirebaseRemoteConfig.GetKeys(string.Empty);
        Global.startEnable = FirebaseRemoteConfig.GetValue("startEnable").BooleanValue;
        Global.inputManual = FirebaseRemoteConfig.GetValue("inputManual").BooleanValue;
        // A remote value of "3" is mapped to "1". Any other string, including the default "2", is
        // copied unchanged.
        if (FirebaseRemoteConfig.GetValue("contentSwitch").StringValue == "3")
        {
            Global.contentSwitch = "1";
        }
        else
        {
            Global.contentSwitch = FirebaseRemoteConfig.GetValue("contentSwitch").StringValue;
        }

        Global.tut_time_multiplier = FirebaseRemoteConfig.GetValue(LoadConfigGame.tut_time_multiplier).DoubleValue;
        Global.range_perfect_2nd = FirebaseRemoteConfig.GetValue(LoadConfigGame.range_perfect_2nd).DoubleValue;
        Global.range_perfect_third = FirebaseRemoteConfig.GetValue(LoadConfigGame.range_perfect_third).DoubleValue;
        Global.perfect_to_ramp_2nd = FirebaseRemoteConfig.GetValue(LoadConfigGame.perfect_to_ramp_2nd).DoubleValue;
        Global.perfect_to_ramp_third = FirebaseRemoteConfig.GetValue(LoadConfigGame.perfect_to_ramp_third).DoubleValue;
        Global.show_window = FirebaseRemoteConfig.GetValue(LoadConfigGame.privacy_policy_window).StringValue;
        Global.gift_trigger = FirebaseRemoteConfig.GetValue(LoadConfigGame.gift_trigger).StringValue;
        // LongValue is narrowed to int for the Global fields. The defaults 1000, 50 and 0 fit
        // easily.
        Global.soft_amount = (int)FirebaseRemoteConfig.GetValue(LoadConfigGame.gift_soft_amount).LongValue;
        Global.hard_amount = (int)FirebaseRemoteConfig.GetValue(LoadConfigGame.gift_hard_amount).LongValue;
        Global.car_id = (int)FirebaseRemoteConfig.GetValue(LoadConfigGame.gift_car_id).LongValue;
        Global.tutorialGirlVariant = (int)FirebaseRemoteConfig.GetValue(TutGirlKey).LongValue;
    }


    public static void SetDevMode(bool _isDev)
    {
        // Uses 12 hours, the same span as non-developer mode, so this overload gives 12 hours
        // either way.
        SetDevMode(_isDev, 12, 0, 0);
    }
    public static void SetDevMode(bool isDev, int hours, int minutes, int seconds)
    {
        // A new ConfigSettings replaces the whole settings object on each call.
        FirebaseRemoteConfig.Settings = new
     ConfigSettings
        {
            IsDeveloperMode = isDev
        };

        if (isDev)
        {
            // For example, SetDevMode(true, 0, 5, 0) stores five minutes. TimeSpan carries
            // overflowing parts, so 90 minutes becomes 1h30m.
            expiration = new System.TimeSpan(hours, minutes, seconds);
        }
        else
        {
            // Outside developer mode, the passed hours, minutes and seconds are ignored.
            expiration = new System.TimeSpan(12, 0, 0);
        }
    }
    public static System.TimeSpan Expiration()
    {
        return expiration;
    }

}
