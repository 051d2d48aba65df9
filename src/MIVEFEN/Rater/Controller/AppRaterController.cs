/*
 * Read-only pass-throughs to RaterConfig.Current that cache nothing. Each read sees whichever
 * config is current at that moment, including one that replaced the resource config after a fetch.
 */
using MIVEFEN.Rater.Standard;

namespace MIVEFEN.Rater.Controller
{
    // The current rater config's rewards, feedback address and window variant.
    public static class AppRaterController
    {
        public static int RateRewardHard { get { return RaterConfig.Current.rateRewardHard; } }
        public static int RateRewardSoft { get { return RaterConfig.Current.rateRewardSoft; } }
        public static string RaterFeedbackMail { get { return RaterConfig.Current.feedbackMail; } }
        public static int RaterWindowVariant { get { return RaterConfig.Current.windowVariant; } }
    }
}
