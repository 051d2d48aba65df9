/*
 * Three static entry points, for normal, warning and error messages, each taking a tag and a
 * message and gated on the `Parameters.logsEnabled` flag.
 */
using UnityEngine;

namespace MIVEFEN.Ads.Internal
{
    static class Logger
    {
        public static void Log(string logTag, string message)
        {
            if (Parameters.logsEnabled)
            {
            }
        }

        public static void LogWarning(string logTag, string message)
        {
            if (Parameters.logsEnabled)
            {
            }
        }

        public static void LogError(string logTag, string message)
        {
            if (Parameters.logsEnabled)
            {
            }
        }
    }
}
