/*
 * Each test drives a player to the ending scene with chosen PlayerStats flags and a friendship
 * count. It then checks the text shown against one block of Endings.txt, the playlist, the credits
 * that follow and the unlock saved for later games. End sets the stats before loading the scene.
 * Unlocked reads the saved unlocks into a fresh component, so only what was saved is seen.
 */
using System;
using System.IO;
using CoreValues;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class EndingTests : RoomPlay
    {
        /// <summary>The ending scene for a player after the last day with those PlayerStats flags set.</summary>
        void End(string flags, int friends)
        {
            Enter("Main Menu", ValueManager.GetLastLevel);
            Stats.friendShipCounter = friends;
            // Names are split on spaces with empty entries dropped, so "" sets no flag. A name
            // that is not a public field of PlayerStats makes GetField return null, and SetValue
            // then throws.
            foreach (string flag in flags.Split(' ', StringSplitOptions.RemoveEmptyEntries))
                typeof(PlayerStats).GetField(flag).SetValue(Stats, true);
            Engine.LoadLevel("ending");
            game.Run(Session.SettleTime);
        }

        static string Ending(int index)
        {
            // Element 0 of the split, the text before the first '$', is skipped, so Ending(0) is
            // the block after the first '$'. Trim drops the whitespace around it.
            return File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "TextFiles", "Endings.txt")).Split('$')[index + 1].Trim();
        }

        /// <summary>Whether the saved unlocks, loaded into a new PlayerStats, set that flag.</summary>
        static bool Unlocked(string flag)
        {
            // A new component rather than Stats, so a flag the test set in memory cannot pass for
            // one that was loaded from the save.
            PlayerStats loaded = new GameObject("loaded").AddComponent<PlayerStats>();
            SaveManager.LoadGameUnlocks(loaded);
            return (bool)typeof(PlayerStats).GetField(flag).GetValue(loaded);
        }

        [Fact]
        public void TheEndingShowsItsTextSavesItsUnlockAndTheCreditsEndInTheMainMenu()
        {
            End("", 0);
            PlaylistController music = Get<PlaylistController>("PlaylistController");
            Assert.Equal(Ending(0), Shown("ending text"));
            Assert.Equal("fired", music.currentPlaylist);
            Assert.True(Unlocked("firedEndingUnlocked"));

            // The credits follow in timed steps. Five seconds after the ending text they show,
            // with no logo yet. Five seconds later the logo is up and the scene is still "ending".
            // Two seconds after that the main menu is loaded.
            Do("wait 5");
            Assert.StartsWith("Credits", Shown("ending text"));
            Assert.Equal("normal credits", music.currentPlaylist);
            Assert.Null(GameObject.Find("end logo"));
            Do("wait 5");
            Assert.NotNull(GameObject.Find("end logo"));
            Assert.Equal("ending", Application.loadedLevelName);
            Do("wait 2");
            Assert.Equal("Main Menu", Application.loadedLevelName);
        }

        /// <summary>
        /// Teo wins over the king when both are set (ending 3). The king side gives ending 2 with 3
        /// friends and ending 5 with 4. A saved king friend unlock gives 5 even with 0 friends. No
        /// side with 4 friends gives 4.
        /// </summary>
        [Theory]
        [InlineData("sideWithTeo sideWithKing", 0, 3, "sideWithTeo")]
        [InlineData("sideWithKing", 3, 2, "sideWithKing")]
        [InlineData("sideWithKing", 4, 5, "kingFriendEndingUnlocked")]
        [InlineData("sideWithKing kingFriendEndingUnlocked", 0, 5, "kingFriendEndingUnlocked")]
        [InlineData("sideWithHacker", 9, 1, "sideWithHacker")]
        [InlineData("", 4, 4, "firedFriendEndingUnlocked")]
        public void EachSideAndFriendshipGivesItsEndingAndSavesItsUnlock(string flags, int friends, int ending, string unlock)
        {
            End(flags, friends);
            Assert.Equal(Ending(ending), Shown("ending text"));
            Assert.True(Unlocked(unlock));
        }

        [Fact]
        public void TheDemoEndsAfterItsLastDayAndReturnGoesToTheMenuOnceItsMessageIsTyped()
        {
            Enter(Room, 0);
            Stats.endDemoLevel = 1;
            Diagnose();
            Diagnose();
            // With endDemoLevel set to 1, two diagnoses bring the player to DemoEnd.
            WaitFor(() => Application.loadedLevelName == "DemoEnd");
            // Return pressed before the message has finished typing is ignored, so the scene
            // stays.
            Do("key return");
            Assert.Equal("DemoEnd", Application.loadedLevelName);

            WaitFor(() => Get<AutoType>("demo end").finishedMessage);
            Assert.EndsWith("Goodbye.", Shown("demo end"));
            Do("key return");
            Assert.Equal("Main Menu", Application.loadedLevelName);
        }
    }
}
