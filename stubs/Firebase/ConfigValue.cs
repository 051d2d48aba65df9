// Stand-in for Firebase.RemoteConfig.ConfigValue: a config value kept as text and converted on read.
using System.Globalization;
using System.Text.RegularExpressions;

namespace Firebase.RemoteConfig {
    /// <summary>
    /// Holds only text; Firebase's ConfigValue also has ByteValue and Source, absent here.
    /// </summary>
    public struct ConfigValue {
        readonly string text;
        internal ConfigValue(string text) { this.text = text; }

        public string StringValue => text ?? "";
        public bool BooleanValue => Regex.IsMatch(StringValue, "^(1|true|t|yes|y|on)$", RegexOptions.IgnoreCase);
        public long LongValue => long.TryParse(StringValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out long v) ? v : 0;
        public double DoubleValue => double.TryParse(StringValue, NumberStyles.Float, CultureInfo.InvariantCulture, out double v) ? v : 0;
    }
}
