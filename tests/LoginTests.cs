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
    }
}
