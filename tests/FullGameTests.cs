using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class FullGameTests : Play
    {
        /// <summary>Types the patient's conditions and treatments page by page, then grades.</summary>
        void Diagnose(Patient patient)
        {
            List<List<string>> pages = Get<CreateConsolePages>("Consolebounds").consolePages;
            for (int page = 0; page < pages.Count; page++)
            {
                if (page > 0) Do("next");
                foreach (string option in pages[page])
                    if (patient.patientConditions.Contains(option)) Do(option);
            }
            Do(patient.patientConditions.Count == 0 ? "discharge" : "prescribe");
        }

        [Fact]
        public void ANewGamePlaysEveryDayToAnEndingAndBackToTheMenu()
        {
            NewGame();
            for (int day = 0; day < 25; day++)
            {
                Assert.Equal(day, Stats.level);
                Do("click treatment room");
                WaitFor(() => Application.loadedLevelName == "treatmentRoomNew copy");
                while (!GameObject.Find("Day Controller").GetComponent<DayController>().endOfDay)
                    Diagnose(NextPatient());
                WaitFor(() => GameObject.Find("status") != null && Get<AutoType>("status").finishedMessage);
                Do("key space");
                WaitFor(() => Application.loadedLevelName != "treatmentRoomNew copy");
                game.Run(1);
            }
            Assert.Equal("ending", Application.loadedLevelName);
            WaitFor(() => Application.loadedLevelName == "Main Menu", 120);
        }
    }
}
