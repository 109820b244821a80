/*
 * Tests the cheat words that special emails give, each typed in the room console. A one-use word
 * answers anomaly processed once and then Invalid Command. A word unlocked for good works every
 * time. Word builds an email from one comma-separated line and takes the lime-coloured word out of
 * its body, so a test can get a word without going through the mail scene. The cases cover extra
 * time, point and graph removal, skipping a patient, noise reduction down to its limit, and
 * one-use words on failed days and on empty graphs.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class CheatWordTests : RoomPlay
    {
        /// <summary>The word a special email from Jane gives, of that type, one-use or unlocked for good.</summary>
        static string Word(string type, bool unlocked = false)
        {
            // With unlocked set, the line gains one more field ahead of the type: "...,Jane,
            // ,cleargraph" instead of "...,Jane,cleargraph".
            Email mail = new Email("Spare,Hi,Try CHEATCODE,jane,Bye,Jane," + (unlocked ? " ," : "") + type, 0);
            return Regex.Match(mail.body, "<color=lime>(.+)</color>").Groups[1].Value;
        }

        /// <summary>Types the line in the room console and returns the console's status line.</summary>
        string Type(string line)
        {
            Do("wait 3", line);
            return Shown("console status");
        }

        [Fact]
        public void AWordFromAReplyCatchesOneWrongDiagnosisAndIsSpentWhenTheDayIsPassed()
        {
            NewGame();
            Do("click email2", "yes", "click treatment room", "wait 2");
            // Answering yes to the gift email grants exactly one one-use word.
            string word = Assert.Single(Stats.oneUseCheatWords);
            NextPatient();
            // The word makes the next wrong diagnosis count as right, so one wrong diagnosis
            // leaves correctDiagnoses at 1.
            Assert.Equal("anomaly processed", Type(word));
            Diagnose(false);
            Assert.Equal(1, Stats.correctDiagnoses);
            NextPatient();
            // The second use of the word is refused, and the next wrong diagnosis is not counted,
            // so the count stays at 1.
            Assert.Equal("Invalid Command!", Type(word));
            Diagnose(false);
            Assert.Equal(1, Stats.correctDiagnoses);

            Summary();
            Do("key space");
            Assert.Equal(1, Stats.level);
            // Passing the day spends the word, and the next day's Thanks email quotes it back.
            Assert.DoesNotContain(word, Stats.oneUseCheatWords);
            Assert.Equal("Thanks", Shown("email3 subject"));
            Do("click email3");
            Assert.Contains(word, Shown("body"));
        }

        [Fact]
        public void EachWordActsOnTheRoomAndUnlockedWordsWorkEveryTime()
        {
            Enter(Room, 10);
            while (NextPatient().patientConditions.Count == 0) Diagnose();
            string overtime = Word("extratime"), dropdot = Word("removepoint"), blank = Word("cleargraph", true), skip = Word("removepatient");
            Assert.StartsWith("09:", Shown("timer"));
            Assert.Equal("anomaly processed", Type(overtime));
            // Extra time moves the timer from 09: to 11:, which is two minutes more.
            Assert.StartsWith("11:", Shown("timer"));

            Stats.scanNoiseCopy = 0;
            Do("click", "wait 3", "scan glucose scanner", "wait 3", "scan osteo scanner");
            List<Vector2> scan = Get<WMG_Series>("scan points").pointValues, glucose = Get<WMG_Series>("glucose points").pointValues;
            int scans = scan.Count, glucoses = glucose.Count;
            Assert.Equal("anomaly processed", Type(dropdot));
            // removepoint takes one point from the scan series only; the glucose series keeps its
            // count.
            Assert.Equal(scans - 1, scan.Count);
            Assert.Equal(glucoses, glucose.Count);
            Assert.Equal("anomaly processed", Type(blank));
            Assert.Empty(scan);
            Assert.Empty(glucose);
            // cleargraph was given unlocked, so a second use on the now empty graph is still
            // processed.
            Assert.Equal("anomaly processed", Type(blank));

            float right = Stats.correctDiagnoses;
            // Skipping the patient counts as one more correct diagnosis and marks the bed's
            // patient as diagnosed.
            Assert.Equal("anomaly processed", Type(skip));
            Assert.Equal(right + 1, Stats.correctDiagnoses);
            Assert.True(Get<BedMovement>("bed").patientDiagnosed);
        }

        [Fact]
        public void ReduceNoiseLowersTheNoiseForTheDayDownToItsLimit()
        {
            Enter(Room, 2);
            NextPatient();
            string hush = Word("reducenoise", true);
            Assert.Equal("anomaly processed", Type(hush));
            // After one use the noise for the day is 0.15. After four more uses the console
            // reports the limit, and the noise stays between 0 and 0.05.
            Assert.Equal(0.15f, Stats.scanNoiseCopy, 4);
            for (int i = 0; i < 4; i++) Type(hush);
            Assert.Equal("limit reached!", Shown("console status"));
            Assert.InRange(Stats.scanNoiseCopy, 0f, 0.05f);

            Diagnose();
            Diagnose();
            Summary();
            Do("key space");
            // The reduction lasts only that day: after the day is passed, the next day starts at
            // 0.2 again.
            Assert.Equal(0.2f, Stats.scanNoiseCopy);
        }

        [Fact]
        public void AOneUseWordTypedOnAFailedDayWorksAgainOnTheRetry()
        {
            Enter(Room, 8);
            Stats.previousLevel = 8; // as when day 8 was reached by play
            string word = Word("catchpatient");
            NextPatient();
            Type(word);
            // Three wrong diagnoses fail day 8, so space leads back to level 8 instead of the next
            // level.
            for (int i = 0; i < 3; i++) Diagnose(false);
            Summary();
            Do("key space");
            Assert.Equal(8, Stats.level);

            Do("click treatment room", "wait 2");
            NextPatient();
            // The one-use word already typed on the failed day is accepted again on the retry.
            Assert.Equal("anomaly processed", Type(word));
        }

        [Fact]
        public void RemovePointOnAnEmptyGraphLeavesTheConsoleWorking()
        {
            // No scan is made on this patient, so the graph has no points when removepoint is
            // typed.
            Enter(Room, 2);
            NextPatient();
            Type(Word("removepoint"));
            Assert.Equal("Condition selected", Type("lifestyle advice"));
        }
    }
}
