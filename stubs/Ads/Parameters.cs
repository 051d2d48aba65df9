// Stand-in for MIVEFEN.Ads.Internal.Parameters: the ad plugin's log switch.
namespace MIVEFEN.Ads.Internal {
    public static class Parameters {
        public static bool logsEnabled = true;
    }
}
