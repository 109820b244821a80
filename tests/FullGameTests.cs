/*
 * A new game is played through all 25 days in turn, diagnosing until each day ends, and reaches
 * the ending and then the menu.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
    public class FullGameTests : RoomPlay
    {
        [Fact]
        public void ANewGamePlaysEveryDayToAnEndingAndBackToTheMenu()
        {
            NewGame();
            for (int day = 0; day < 25; day++)
            {
                // Each pass starts with the level equal to the day index, so every day end must
                // raise it by exactly one.
                Assert.Equal(day, Stats.level);
                Do("click treatment room");
                WaitFor(() => Application.loadedLevelName == Room);
                while (!Get<DayController>("Day Controller").endOfDay) Diagnose();
                Summary();
                Do("key space");
                game.Run(1);
            }
            Assert.Equal("ending", Application.loadedLevelName);
            // The ending and credits are given up to 120 game seconds to return to the menu.
            WaitFor(() => Application.loadedLevelName == "Main Menu", 120);
        }
    }
}
