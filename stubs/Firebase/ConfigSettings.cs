// Stand-in for Firebase.RemoteConfig.ConfigSettings: Remote Config settings (developer mode).
namespace Firebase.RemoteConfig {
    public class ConfigSettings {
        public bool IsDeveloperMode { get; set; }
    }
}
