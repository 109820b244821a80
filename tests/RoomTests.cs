/*
 * The treatment room is played by console: its loading from the mail scene, picking and removing
 * options, diagnosing and discharging patients and how they are graded, when commands are taken,
 * and the bed's sound. Colour reads an option's colour, yellow for picked and green for not.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class RoomTests : RoomPlay
    {
        static Color Colour(string option)
        {
            return Get<TextMesh>(option).color;
        }

        [Fact]
        public void TheTreatmentRoomLoadsBehindTheLoadingScreenWithoutThePriorityEmails()
        {
            Enter("MailScene", 1);
            // At level 1 the mail includes priority emails, which the move to the room removes.
            Stats.LoadEmails();
            Assert.Contains(Stats.activeEmails, email => email.priority);

            // The click shows a loading line and drops the priority emails, leaving three, but the
            // room only loads after two more seconds.
            Do("click treatment room");
            Assert.Contains(Shown("loading text"), new[] { "Loading patients...", "Warming up the scanner...", "Making the beds..." });
            Assert.DoesNotContain(Stats.activeEmails, email => email.priority);
            Assert.Equal(3, Stats.activeEmails.Count);
            Assert.Equal("MailScene", Application.loadedLevelName);

            Do("wait 2");
            Assert.Equal("treatmentRoomNew copy", Application.loadedLevelName);
            NextPatient();
            Assert.Equal("Name: " + Get<PatientHistoryController>("PatientHistory").firstName, Shown("patient name"));
            // The level 1 target is two patients.
            Assert.Equal("day target:\npatients to see: 2", Shown("target text"));
        }

        [Fact]
        public void ADayOfDiagnosesByConsoleIsGradedRightOrWrong()
        {
            Enter("treatmentRoomNew copy", 8);
            Patient first = NextPatient();
            Assert.Contains("console status: This is the first screen!", Do("back"));
            Assert.Contains("console status: Invalid Command!", Do("zzzz"));
            Assert.Contains("console status: Condition selected", Do("1"));
            Assert.Equal(Color.yellow, Colour("option1"));
            Assert.Contains("console status: item removed", Do("remove"));
            Assert.Equal(Color.green, Colour("option1"));
            Assert.Contains("console status: Nothing selected", Do("remove"));

            Pick(first.patientConditions, true);
            Assert.Contains("console status: This is the last screen!", Do("next"));
            // A patient with no conditions must be discharged, any other prescribed, for the
            // diagnosis to count as correct.
            Do(first.patientConditions.Count == 0 ? "discharge" : "prescribe");
            Patient second = NextPatient();
            Assert.Equal("conditions", Shown("console title"));
            Pick(second.patientConditions, true);
            Do(second.patientConditions.Count == 0 ? "discharge" : "prescribe");
            Assert.Equal(2, Stats.correctDiagnoses);
            Assert.Equal(2, Stats.dailyPatientsSeen);

            List<string> wrong = new List<string>(NextPatient().patientConditions);
            // The correct list is flipped by lifestyle advice: it is removed if present, added if
            // not, so the picks are wrong by one item.
            if (!wrong.Remove("lifestyle advice")) wrong.Add("lifestyle advice");
            Pick(wrong, true);
            Do("prescribe", "wait 1");
            Assert.StartsWith("Warning:", Shown("warning text"));
            // The warning is still up five seconds later.
            Do("wait 5");
            Assert.StartsWith("Warning:", Shown("warning text"));
            // The wrong prescription counts as seen but not as correct.
            Assert.Equal(2, Stats.correctDiagnoses);
            Assert.Equal(3, Stats.dailyPatientsSeen);
        }

        [Fact]
        public void OptionsArePickedByNumberOnTheirPageOrByFourLettersAndStayPicked()
        {
            Enter("treatmentRoomNew copy", 8);
            NextPatient();
            // "dia" is too short and "diax" has four letters that match no option, so both are
            // refused.
            foreach (string tooShortOrWrong in new[] { "dia", "diax" })
            {
                Do("wait 3", tooShortOrWrong);
                Assert.Equal("Invalid Command!", Shown("console status"));
            }
            // "2" picks diabetes on the first page and "1" on the next page picks insulin. Back
            // shows diabetes still yellow, and typing it again keeps one entry rather than
            // removing or repeating it.
            Do("2", "next", "1");
            Assert.Equal("1. needs insulin injection", Shown("option1"));
            Assert.Equal(Color.yellow, Colour("option1"));
            Do("back");
            Assert.Equal(Color.yellow, Colour("option2"));
            Do("diabetes");
            Assert.Equal(new List<string> { "diabetes", "needs insulin injection" }, Get<GetPlayerInputRegex>("console").thisPatientDiagnosis);

            // A line with two commands is refused; nothing is prescribed and the picks stay.
            Assert.Contains("console status: select conditions separately then type prescribe", Do("oste prescribe"));
            Assert.False(Get<BedMovement>("bed").patientDiagnosed);
            Assert.Equal(2, Get<GetPlayerInputRegex>("console").thisPatientDiagnosis.Count);
        }

        [Fact]
        public void OptionsOnEveryPageStayPickableWhenTheCommandListsAreBuiltAgain()
        {
            Enter(Room, 8);
            NextPatient();
            GetPlayerInputRegex console = Get<GetPlayerInputRegex>("console");
            // After the command lists are built again, a number on the second page still picks
            // that page's option.
            console.CreateCommandLists();
            Do("next", "1");
            Assert.Equal(new List<string> { "needs insulin injection" }, console.thisPatientDiagnosis);
        }

        [Fact]
        public void TheBedsLoopSoundPlaysWhileTheBedMovesAndStopsWithIt()
        {
            Enter(Room, 8);
            BedMovement bed = Get<BedMovement>("bed");
            AudioSource sound = Get<AudioSource>("bed");
            // A clip is assigned so that which clip plays can be compared.
            bed.bedLoop = new AudioClip();
            Diagnose();
            Assert.True(bed.moved);
            Assert.True(sound.isPlaying && sound.loop);
            Assert.Same(bed.bedLoop, sound.clip);
            NextPatient();
            Assert.False(sound.isPlaying);
        }

        [Fact]
        public void CommandsAreTakenOnlyWhileAPatientLiesOnTheStillBed()
        {
            Enter(Room, 8);
            Diagnose();
            Assert.True(Get<BedMovement>("bed").moved);
            // The bed is moving, so discharge is not applied. The count stays 1 and no patient
            // fails, but the line is kept on the console.
            Do("discharge");
            Assert.Equal(1, Stats.correctDiagnoses);
            Assert.Empty(Stats.failedPatients);
            Assert.Equal(">discharge", Shown("console"));
            NextPatient();
            Assert.Equal(2, Stats.dailyPatientsSeen);

            // Enter again hands the kept line to the patient now on the bed.
            Do("");
            Assert.True(Get<BedMovement>("bed").patientDiagnosed);
            Diagnose();
            Summary();
            // The graded total is taken at the day's end, and commands typed afterwards must not
            // change it.
            float graded = Stats.correctDiagnoses + Stats.failedPatients.Count;
            Do("wait 9", "discharge", "1", "prescribe", "wait 3");
            Assert.Equal(3, Stats.dailyPatientsSeen);
            Assert.Equal(graded, Stats.correctDiagnoses + Stats.failedPatients.Count);
        }

        [Fact]
        public void DischargeIgnoresThePicksAndTheWarningListsWhatWasMissed()
        {
            Enter("treatmentRoomNew copy", 8);
            Patient patient = NextPatient();
            // Patients with no conditions are discharged, which counts as correct, until one with
            // conditions comes.
            while (patient.patientConditions.Count == 0)
            {
                Do("1", "discharge");
                Assert.Equal(Stats.dailyPatientsSeen, Stats.correctDiagnoses);
                patient = NextPatient();
            }
            List<string> missed = new List<string>(patient.patientConditions);
            Pick(missed, true);
            // "d" alone discharges. The warning lists each missed condition in lime and says the
            // picks were not applied.
            Do("d", "wait 1");
            string warning = Shown("warning text");
            Assert.StartsWith("Warning:You discharged an ill patient! Patient in care!\n", warning);
            Assert.Contains("You missed (selections not applied as patient discharged)", warning);
            foreach (string item in missed) Assert.Contains("<color=lime>" + item, warning);
            Assert.Equal(Stats.dailyPatientsSeen - 1, Stats.correctDiagnoses);
        }
    }
}
