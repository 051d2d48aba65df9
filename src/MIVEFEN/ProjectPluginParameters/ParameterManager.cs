/*
 * Creates one instance on first access, which parses the resource into string pairs. Get answers
 * lookups and logs a warning and returns null when a key is missing.
 */
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace MIVEFEN.ProjectPluginParameters
{
    // Project-wide plugin settings: the flat JSON object of the resource ProjectPluginParameters.json.
    public class ParameterManager
    {
        static ParameterManager instance;
        /// <summary>
        /// Starts empty, so a missing resource makes every lookup return null with a warning.
        /// </summary>
        readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public static ParameterManager Instance
        {
            get
            {
                // Created lazily on first access, with no locking.
                if (instance == null)
                    instance = new ParameterManager();
                return instance;
            }
        }

        ParameterManager()
        {
            TextAsset asset = Resources.Load<TextAsset>("ProjectPluginParameters");
            if (asset == null)
                Debug.LogError("[ParameterManager] Resource ProjectPluginParameters not found.");
            else
                values = JsonSerializer.Deserialize<Dictionary<string, string>>(asset.text);
        }

        public string Get(string key)
        {
            string value;
            if (values.TryGetValue(key, out value))
                return value;
            Debug.LogWarning("[ParameterManager] No parameter " + key);
            return null;
        }
    }
}
