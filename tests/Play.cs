using System;
using System.Collections.Generic;
using System.IO;
using Host;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// A game played through the host as a player would, with a save folder of its own.
    /// </summary>
    public abstract class Play : IDisposable
    {
        protected readonly string saves = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        protected readonly Session game;

        protected Play()
        {
            Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", saves);
            CoreValues.ValueManager.MenuOpen = false;
            game = new Session();
            Engine.Seed(7);
        }

        public void Dispose()
        {
            Engine.Reset();
            if (Directory.Exists(saves)) Directory.Delete(saves, true);
        }

        /// <summary>Plays the actions in turn and returns every text they changed.</summary>
        protected List<string> Do(params string[] actions)
        {
            List<string> changed = new List<string>();
            foreach (string action in actions) changed.AddRange(game.Do(action));
            return changed;
        }

        /// <summary>Runs frames until the condition holds, for at most the given game seconds.</summary>
        protected void WaitFor(Func<bool> condition, float seconds = 60)
        {
            for (float t = 0; t < seconds && !condition(); t += Session.FrameTime) Engine.Frame(Session.FrameTime);
            Assert.True(condition(), "still waiting after " + seconds + " game seconds");
        }

        protected static T Get<T>(string name) where T : Component
        {
            return Session.Find(name).GetComponent<T>();
        }

        /// <summary>What the named TextMesh or UI Text shows.</summary>
        protected static string Shown(string name)
        {
            GameObject go = Session.Find(name);
            TextMesh mesh = go.GetComponent<TextMesh>();
            return mesh != null ? mesh.text : go.GetComponent<UnityEngine.UI.Text>().text;
        }

        protected static PlayerStats Stats
        {
            get { return Session.Find("Player Stats").GetComponent<PlayerStats>(); }
        }

        /// <summary>From the main menu through the login into the first inbox.</summary>
        protected void NewGame(string name = "Doctor", string answer = "save")
        {
            Do("key a", "wait 4", "key a", "wait 1", name, "wait 3", answer);
            WaitFor(() => Application.loadedLevelName == "MailScene");
            game.Run(1);
        }

        /// <summary>
        /// A player at the given level entering a scene, as a loaded save would: a fresh Player
        /// Stats from the prefab, moved to that level.
        /// </summary>
        protected void Enter(string scene, int level)
        {
            GameObject stats = (GameObject)UnityEngine.Object.Instantiate(Scenes.PlayerStatsPrefab);
            stats.name = "Player Stats";
            stats.GetComponent<PlayerStats>().level = level;
            Engine.LoadLevel(scene);
            game.Run(Session.SettleTime);
        }

        /// <summary>In the treatment room, waits for the bed to bring the next patient in.</summary>
        protected Patient NextPatient()
        {
            BedMovement bed = Get<BedMovement>("bed");
            WaitFor(() => !bed.moved && !bed.patientDiagnosed && Get<CurrentPatient>("patient spawner").currentPatient != null);
            game.Changes();
            return Get<CurrentPatient>("patient spawner").currentPatient;
        }
    }
}
