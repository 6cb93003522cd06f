// Runs the game through the host's session, in a fresh save folder, collecting what it prints.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// Each instance boots its own session, and the engine and its log event are static, so dispose
    /// one game before building the next.
    /// </summary>
    public sealed class TestGame : IDisposable
    {
        readonly StringWriter output = new StringWriter();
        public readonly List<string> Log = new List<string>();
        public string SaveFolder { get; }
        public Session Session { get; }

        public TestGame(string saveFolder = null)
        {
            // Without a folder argument, a new one is made under the temp directory from a GUID in
            // N format (32 hex digits, no hyphens), so the game starts without saves.
            SaveFolder = saveFolder ?? Path.Combine(Path.GetTempPath(), "venom-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(SaveFolder);
            // This variable is process-wide, and the assembly attribute above keeps tests from
            // running in parallel over it.
            Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", SaveFolder);
            Engine.EchoLog = false;
            // Every engine log line lands in Log until Dispose unsubscribes.
            Engine.Logged += Log.Add;
            Session = new Session(output);
            Session.Boot();
        }

        /// <summary>Runs host commands, one per line.</summary>
        public TestGame Run(string commands)
        {
            // Trim drops a trailing \r from CRLF text, and blank lines are still passed on as
            // empty commands.
            foreach (var line in commands.Split('\n')) Session.Run(line.Trim());
            return this;
        }

        /// <summary>What the session printed (scene changes, texts, show).</summary>
        public string Output => output.ToString();

        public string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

        public static GameObject Find(string name) => Session.Find(name);

        public bool Logged(string fragment) => Log.Any(l => l.Contains(fragment));

        public void Dispose()
        {
            Engine.Logged -= Log.Add;
            Engine.Shutdown();
        }
    }
}
