using System;

public static class Global
{
    public static bool debugGUIEnabled;

    // Values filled from Remote Config by FirebaseHelper.SetFirebaseValues; these start as its defaults.
    public static bool startEnable;
    public static bool inputManual;
    public static string contentSwitch = "2";
    public static double tut_time_multiplier = 1.3;
    public static double range_perfect_2nd = 1.2;
    public static double range_perfect_third = 1.2;
    public static double perfect_to_ramp_2nd = 1.5;
    public static double perfect_to_ramp_third = 1.5;
    public static string show_window = "minimalistic";
    public static string gift_trigger = "0";
    public static int soft_amount = 1000;
    public static int hard_amount = 50;
    public static int car_id;
    public static int tutorialGirlVariant = 2;

    public static void Init()
    {
        GameSessionInfo.StartSession();
        GameData.LoadFromXML();
    }

    public static void LateInit()
    {
        PlayerData.Load();
    }

    // Drag-strip time (s) for a distance figure: an exponential decay fitted to the pairs
    // 660.96->11.79, 642.92->12.79, 625.72->13.79, 609.26->14.79, 593.49->15.79 (within 0.0005).
    public static double DragDistanceToDragTime(double distance)
    {
        return 117.92 * Math.Exp(-0.0026551 * distance) - 8.601;
    }
}
