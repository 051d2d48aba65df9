// Stand-in for MIVEFEN.Ads.AdHelper: the active mediation, from the setting ADS_MEDIATION (adMob unless "heyzap").
using System;

namespace MIVEFEN.Ads {
    public static class AdHelper {
        public enum MediationSource { adMob, heyZap }

        public static MediationSource MediationSrc {
            get {
                return string.Equals(Environment.GetEnvironmentVariable("ADS_MEDIATION"), "heyzap", StringComparison.OrdinalIgnoreCase)
                    ? MediationSource.heyZap : MediationSource.adMob;
            }
        }
    }
}
