/*
 * The main menu and login are played through key by key: the camera pan, the name and
 * save-or-leave prompts, their error messages, and what is stored in PlayerStats.
 */
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class LoginTests : Play
    {
        [Fact]
        public void ANameAndSaveStoredThenTheIntroPlaysIntoTheInbox()
        {
            NewGame("Ada", "save");
            Assert.Equal("Ada", Stats.playerName);
            Assert.True(Stats.initialChoiceWasSave);
            Assert.Contains("Welcome Ada", Shown("welcome"));
        }

        [Fact]
        public void AKeyPansTheMenuAndOnlyAKeyOnceItHasStoppedLoadsTheLogin()
        {
            Transform camera = Session.Find("Main Camera").transform;
            // The first key starts the pan. A second key while the camera is still moving loads
            // nothing; only a key after the pan has stopped (4 seconds here) loads the login.
            Do("key a");
            Assert.True(camera.position.y > 0);
            Do("key a");
            Assert.Equal("Main Menu", Application.loadedLevelName);
            Do("wait 4", "key a");
            Assert.Equal("TreatmentRoomIntro", Application.loadedLevelName);
        }

        [Fact]
        public void AnEmptyNameOrAnotherAnswerShowsAnErrorAndLeaveIsStored()
        {
            // These steps reach the name prompt.
            Do("key a", "wait 4", "key a", "wait 1");
            // An empty line is submitted as the name.
            Assert.Contains("error: Please enter a name", Do(""));
            Do("Ada", "wait 3");
            Assert.Contains("error: Please answer save or leave", Do("maybe"));
            Assert.Equal("TreatmentRoomIntro", Application.loadedLevelName);
            // "Leave" with a capital letter is accepted and stored as not saving.
            Do("Leave");
            WaitFor(() => Application.loadedLevelName == "MailScene");
            Assert.Equal("Ada", Stats.playerName);
            Assert.False(Stats.initialChoiceWasSave);
        }
    }
}
