/*
 * Saves are checked: a full game saved and loaded from the menu, ending unlocks adding up across
 * saves, named play-testing saves, and the error flag when there is no save to load.
 */
using System.IO;
using CoreValues;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class SaveTests : Play
    {
        [Fact]
        public void ASavedGameLoadsFromTheMenuWithThePlayersStatsInItsScene()
        {
            NewGame("Ada");
            Do("click email2", "yes");
            // Replying yes to that email gives a one-use cheat word, which the save must keep.
            string word = Stats.oneUseCheatWords[0];
            Stats.UpgradeBedSpeed();
            SaveManager.SaveGame(Stats);

            Engine.Reset(); // the game quit and started again
            Engine.LoadLevel("Main Menu");
            Do("load");
            Assert.Equal("MailScene", Application.loadedLevelName);
            Assert.Equal("Ada", Stats.playerName);
            Assert.Equal(new[] { word }, Stats.oneUseCheatWords);
            Assert.Equal(1.5f, Stats.bedMovementSpeed);
            Assert.Contains("Welcome Ada", Shown("welcome"));
            Do("click email2");
            Assert.Contains("reply error: You've already replied to this!", Do("yes"));
        }

        [Fact]
        public void EndingUnlocksAddUpAcrossGamesAndLoad()
        {
            Enter("Main Menu", 0);
            // Two unlocks saved one after the other both load, and the Teo unlock also unlocks
            // level select.
            SaveManager.SaveUnlockedEndings(ValueManager.GET_TEO);
            SaveManager.SaveUnlockedEndings(ValueManager.Get_firedFriendEnding);
            PlayerStats loaded = SaveManager.LoadGameUnlocks(Stats);
            Assert.True(loaded.sideWithTeo);
            Assert.True(loaded.firedFriendEndingUnlocked);
            Assert.True(loaded.levelSelectUnlocked);
            Assert.False(loaded.sideWithKing || loaded.sideWithHacker || loaded.firedEndingUnlocked || loaded.kingFriendEndingUnlocked);
        }

        [Fact]
        public void ANamedPlayTestingSaveIsListedAndLoadsIntoItsScene()
        {
            Enter("MailScene", 4);
            Stats.playerName = "Tester";
            SaveManager.SaveGamePlayTesting(Stats);
            Assert.Contains("Tester", SaveManager.GetSavedGames());

            Engine.Reset();
            Enter("Main Menu", 0);
            SaveManager.LoadGamePlayTesting("Tester", Stats);
            game.Run(1);
            Assert.Equal("MailScene", Application.loadedLevelName);
            Assert.Equal(4, Stats.level);
            Assert.Equal("Tester", Stats.playerName);
        }

        [Fact]
        public void WithoutASaveEachLoadReportsAnErrorAndChangesNothing()
        {
            // Error is cleared before each load, so each check sees only that load's result.
            SaveManager.Error = false;
            Do("load");
            Assert.Equal("Main Menu", Application.loadedLevelName);
            Assert.True(SaveManager.Error);

            SaveManager.Error = false;
            SaveManager.LoadGamePlayTesting("Nobody", Stats);
            Assert.True(SaveManager.Error);
            SaveManager.Error = false;
            // With no unlock file the same PlayerStats comes back, unchanged.
            Assert.Same(Stats, SaveManager.LoadGameUnlocks(Stats));
            Assert.True(SaveManager.Error);
            Assert.False(Stats.levelSelectUnlocked);
            Assert.Equal(0, Stats.level);
        }
    }
}
