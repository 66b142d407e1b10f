using System;
using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Each test plays the game from the example host, on a PlayerPrefs file of its own, after a relaunch.</summary>
    public abstract class GameTest : IDisposable
    {
        readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
        protected readonly StringWriter Output = new StringWriter();
        protected readonly Host Game;

        protected GameTest()
        {
            Console.SetError(TextWriter.Null);
            Advertisement.Host.Result = ShowResult.Finished;
            Advertisement.Host.NoAds = false;
            Game = new Host(Output, prefs);
            Game.Launch();
        }

        /// <summary>Runs commands, one a line, and returns what the screen shows after them.</summary>
        protected string Play(string commands)
        {
            foreach (string line in commands.Split('\n')) Game.Run(line);
            return Host.Screen();
        }

        /// <summary>An object, shown or hidden, by name; with a parent, that parent's child so named.</summary>
        protected static GameObject Named(string name, GameObject parent = null) =>
            PlayerLoop.Objects.First(g => g.name == name && (parent == null || g.transform.parent == parent.transform));

        public void Dispose() => File.Delete(prefs);
    }
}
