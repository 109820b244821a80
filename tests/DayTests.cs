/*
 * Holds the shared treatment-room helpers and the day-flow tests built on them. RoomPlay diagnoses
 * each next patient by typing its conditions on the console's pages. It gets a diagnosis wrong on
 * purpose by toggling lifestyle advice. It also waits for the three summary lines to finish
 * typing. DayTests checks a passed day's summary and next inbox, a failed day's retry and fail
 * email, time running out, the last day leading to the ending scene, and the guide locking the
 * laser.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>A day in the treatment room, its patients diagnosed by console.</summary>
    public abstract class RoomPlay : Play
    {
        protected const string Room = "treatmentRoomNew copy";

        /// <summary>Diagnoses the next patient: right, or with lifestyle advice wrongly added or left out.</summary>
        protected void Diagnose(bool right = true)
        {
            List<string> picks = new List<string>(NextPatient().patientConditions);
            // A wrong pick toggles lifestyle advice, so the picks always differ from the
            // conditions by one item. Conditions [A] give [A, lifestyle advice], and [A, lifestyle
            // advice] give [A].
            if (!right && !picks.Remove("lifestyle advice")) picks.Add("lifestyle advice");
            Pick(picks);
            // An empty pick list can only come from a right diagnosis of a patient with no
            // conditions, and that patient is discharged. A wrong pick on such a patient adds
            // lifestyle advice and prescribes.
            Do(picks.Count == 0 ? "discharge" : "prescribe");
        }

        /// <summary>Picks each item, whole or by its first four letters, page by page, ending on the last page.</summary>
        protected void Pick(List<string> items, bool byFourLetters = false)
        {
            List<List<string>> pages = Get<CreateConsolePages>("Consolebounds").consolePages;
            // Each page after the first is reached with next before its options are typed. The
            // loop always goes through every page, and an item found on no page is never typed.
            for (int page = 0; page < pages.Count; page++)
            {
                if (page > 0) Do("next");
                foreach (string option in pages[page])
                    if (items.Contains(option)) Do(byFourLetters ? option.Substring(0, 4) : option);
            }
        }

        /// <summary>Waits for the end-of-day summary to be typed out.</summary>
        protected void Summary()
        {
            foreach (string line in new[] { "accuracy", "patients seen", "status" })
                WaitFor(() => GameObject.Find(line) != null && Get<AutoType>(line).finishedMessage);
        }
    }

    public class DayTests : RoomPlay
    {
        [Fact]
        public void ThePassedDaysSummaryThenSpaceOpensTheNextDaysInbox()
        {
            NewGame();
            Do("click treatment room", "wait 2");
            Diagnose(true);
            Diagnose(false);
            Summary();
            // One right diagnosis out of two gives 50.00%, and two patients seen meet the target
            // of 2, so the day passes.
            Assert.Equal("Accuracy: 50.00%", Shown("accuracy"));
            Assert.Equal("Patients Seen: 2 (Target: 2)", Shown("patients seen"));
            Assert.Equal("Status: Pass", Shown("status"));

            Do("key space");
            Assert.Equal("MailScene", Application.loadedLevelName);
            Assert.Equal(1, Stats.level);
            Assert.Equal("Read the guide", Shown("email1 subject"));
            Assert.Equal("A gift", Shown("email2 subject"));
        }

        [Fact]
        public void AFailedDayWaitsForItsStatusThenBringsAFailEmailAndTheSameLevel()
        {
            Enter(Room, 8);
            Stats.previousLevel = 8; // as when day 8 was reached by play
            Diagnose(false);
            Diagnose(false);
            Diagnose(false);
            // Space is pressed as soon as the status line exists, before it has finished typing.
            // The next assertion shows this keeps the room loaded, and only a space after the full
            // summary moves on.
            WaitFor(() => GameObject.Find("status") != null);
            Do("key space");
            Assert.Equal(Room, Application.loadedLevelName);

            Summary();
            Assert.Equal("Accuracy: 0.00%", Shown("accuracy"));
            Assert.Equal("Status: Fail", Shown("status"));
            Do("key space");
            Assert.Equal("MailScene", Application.loadedLevelName);
            Assert.Equal(8, Stats.level);
            // Either fail email may be the first in the inbox.
            Assert.Contains(Shown("email1 subject"), new[] { "Missed target", "Need help?" });
        }

        [Fact]
        public void WhenTimeRunsOutThePatientOnTheBedLeavesAndTheDayEndsShort()
        {
            Enter(Room, 10);
            Diagnose();
            NextPatient();
            Timer timer = Get<Timer>("timer"); // down to the day's last second
            timer.minutes = 0;
            timer.seconds = 1;
            // One patient diagnosed plus one on the bed count as two seen, against a target of
            // three, so the day fails.
            Summary();
            Assert.Equal("Patients Seen: 2 (Target: 3)", Shown("patients seen"));
            Assert.Equal("Status: Fail", Shown("status"));
        }

        [Fact]
        public void SpaceAfterTheLastDayGoesToTheEnding()
        {
            Enter(Room, 24);
            while (!Get<DayController>("Day Controller").endOfDay) Diagnose();
            Summary();
            Do("key space");
            Assert.Equal("ending", Application.loadedLevelName);
        }

        [Fact]
        public void TheGuideOpensAndClosesInTheRoomWithTheLaserLockedWhileOpen()
        {
            Enter(Room, 1);
            LaserMovement laser = Get<LaserMovement>("laser");
            Do("click");
            // A plain click with the guide closed leaves the laser unlocked.
            Assert.False(laser.locked);

            Do("click Diagnosis Guide");
            Assert.NotNull(GameObject.Find("guide"));
            Assert.True(laser.locked);
            Do("click");
            // A click while the guide is open does not unlock the laser; only a second click on
            // the guide button closes it.
            Assert.True(laser.locked);

            Do("click Diagnosis Guide");
            Assert.Null(GameObject.Find("guide"));
            Assert.False(laser.locked);
        }
    }
}
