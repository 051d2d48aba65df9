using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // Base of every test: a fresh data folder, an empty engine and the Host's scenes registered.
    public abstract class EngineTest : IDisposable
    {
        protected readonly string dataDir;

        protected EngineTest()
        {
            dataDir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", dataDir);
            Engine.Reset();
            Host.Scenes.RegisterAll();
        }

        // What the action writes to standard output, where Debug.Log goes.
        protected static string Logged(Action action)
        {
            var stdout = Console.Out;
            var log = new StringWriter();
            Console.SetOut(log);
            try { action(); }
            finally { Console.SetOut(stdout); }
            return log.ToString();
        }

        public virtual void Dispose()
        {
            Engine.Reset();
            foreach (var name in new[] { "UNITY_WEB_HOST", "FIREBASE_REMOTE_CONFIG", "DEVICE_NETWORK", "DEVICE_VERSION_CODE", "ADS_MEDIATION" })
                Environment.SetEnvironmentVariable(name, null);
            if (Directory.Exists(dataDir))
                Directory.Delete(dataDir, true);
        }
    }
}
