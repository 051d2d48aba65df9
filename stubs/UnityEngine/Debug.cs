// Stand-in for UnityEngine.Debug: log lines to standard output.
using System;

namespace UnityEngine {
    public static class Debug {
        public static void Log(object message) => Console.Out.WriteLine(message);
        /// <summary>
        /// Unity tags a log type; this prefixes.
        /// </summary>
        public static void LogWarning(object message) => Log("Warning: " + message);
        public static void LogError(object message) => Log("Error: " + message);
        public static void LogException(Exception exception) => Log(exception);
    }
}
