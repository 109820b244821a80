/*
 * Scans are played in the treatment room: when a scan adds a point or is held back, how the
 * glucose trough compares with the peak for diabetics and others, and what the tumour squares show
 * for given conditions. Ready gives a patient with scan noise off and the laser unlocked.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class ScanTests : Play
    {
        static List<Vector2> Points(string series)
        {
            return Get<WMG_Series>(series).pointValues;
        }

        /// <summary>A day's patient on the bed, with a scanner that makes no noise, the laser unlocked.</summary>
        Patient Ready(int level)
        {
            Enter("treatmentRoomNew copy", level);
            Patient patient = NextPatient();
            // With scanNoiseCopy set to 0, each good scan adds a point rather than noise.
            Stats.scanNoiseCopy = 0;
            Do("click", "wait 3");
            return patient;
        }

        [Fact]
        public void AGoodScanAddsAPointAndABadOrImpatientClickHoldsTheScannerLonger()
        {
            Ready(2);
            List<Vector2> glucose = Points("glucose points"), noise = Points("noise points");
            int good = glucose.Count, bad = noise.Count;
            // Scans three seconds apart each add a point.
            Do("scan glucose scanner", "wait 3", "scan glucose scanner");
            Assert.Equal(good + 2, glucose.Count);
            // A scan 0.7 seconds after a good one still adds a point.
            Do("wait 0.7", "scan glucose scanner");
            Assert.Equal(good + 3, glucose.Count);
            // A scan right after a click adds nothing.
            Do("click", "scan glucose scanner");
            Assert.Equal(good + 3, glucose.Count);

            string heartRate = Shown("heart rate");
            // After three seconds a click adds a noise point and changes the heart rate.
            Do("wait 3", "click");
            Assert.Equal(bad + 1, noise.Count);
            Assert.NotEqual(heartRate, Shown("heart rate"));
            // 0.7 seconds after that bad click a scan is still held back, while three seconds
            // later one adds a point.
            Do("wait 0.7", "scan glucose scanner");
            Assert.Equal(good + 3, glucose.Count);
            Do("wait 3", "scan glucose scanner");
            Assert.Equal(good + 4, glucose.Count);
            Assert.Equal(bad + 1, noise.Count);
        }

        [Fact]
        public void TheClickThatUnlocksTheLaserScansNothing()
        {
            // At level 5 the first click only unlocks the laser: no points appear and the heart
            // rate is unchanged.
            Enter("treatmentRoomNew copy", 5);
            NextPatient();
            string heartRate = Shown("heart rate");
            Do("click");
            Assert.Empty(Points("scan points"));
            Assert.Empty(Points("glucose points"));
            Assert.Equal(heartRate, Shown("heart rate"));
        }

        [Fact]
        public void GoodGlucoseScansPutTheTroughAtHalfThePeakOnlyForADiabetic()
        {
            Enter("treatmentRoomNew copy", 5);
            // A fixed seed gives a known run of patients, which must include a diabetic and a
            // non-diabetic.
            Engine.Seed(1);
            Stats.scanNoiseCopy = 0;
            List<bool> diabetics = new List<bool>();
            for (int patient = 0; patient < 3; patient++)
            {
                List<string> conditions = new List<string>(NextPatient().patientConditions);
                if (patient == 0) Do("click", "wait 3");
                List<Vector2> glucose = Points("glucose points");
                int start = glucose.Count;
                // Up to 20 scans are made, until a point lies on each side of x = 1400.
                for (int scan = 0; scan < 20 && (!glucose.Skip(start).Any(p => p.x < 1400) || !glucose.Skip(start).Any(p => p.x > 1400)); scan++)
                    Do("scan glucose scanner", "wait 3");
                float peak = glucose.Skip(start).First(p => p.x < 1400).y, trough = glucose.Skip(start).First(p => p.x > 1400).y;
                bool diabetic = conditions.Contains("diabetes");
                // A diabetic's trough lies near half the peak: a peak of 100 allows 48 to 51.5.
                // Anyone else's lies 1 to 5 above the peak, so 101 to 105.
                if (diabetic) Assert.InRange(trough, peak / 2 - 2, peak / 2 + 1.5f);
                else Assert.InRange(trough, peak + 1, peak + 5);
                diabetics.Add(diabetic);
                Do(conditions.Count == 0 ? "discharge" : "prescribe");
            }
            Assert.Contains(true, diabetics);
            Assert.Contains(false, diabetics);
        }

        [Fact]
        public void TheSingleTumourSquareShowsATumourOnlyForAGuCancer()
        {
            Patient patient = Ready(12);
            List<bool> cancers = new List<bool>();
            for (int seen = 0; seen < 3; seen++)
            {
                if (seen > 0) patient = NextPatient();
                cancers.Add(patient.patientConditions.Contains("gu cancers"));
                // At level 12 there is only the first square.
                Assert.Null(GameObject.Find("fsc scanner2"));
                Do("scan fsc scanner1");
                Assert.Equal(cancers[seen] ? "tumour" : "clear", Shown("fsc result1"));
                Do("discharge");
            }
            Assert.Contains(true, cancers);
            Assert.Contains(false, cancers);
        }

        [Fact]
        public void TheTumourSquaresCountTheCancersAndAgreeOnTheShapeOnlyWithHiv()
        {
            Enter("treatmentRoomNew copy", 21);
            Engine.Seed(2);
            Stats.scanNoiseCopy = 0;
            List<bool> hiv = new List<bool>();
            for (int patient = 0; patient < 3; patient++)
            {
                List<string> conditions = new List<string>(NextPatient().patientConditions);
                hiv.Add(conditions.Contains("hiv"));
                if (patient == 0) Do("click", "wait 3");
                Do("scan fsc scanner1", "scan fsc scanner2", "scan fsc scanner3");
                string[] results = { Shown("fsc result1"), Shown("fsc result2"), Shown("fsc result3") };
                // Each cancer condition makes one square show a tumour and the rest show clear.
                int cancers = new[] { "gu cancers", "chemotherapy and surgery", "immunotherapy" }.Count(conditions.Contains);
                Assert.Equal(cancers, results.Count(r => r.StartsWith("tumour\n")));
                Assert.Equal(3 - cancers, results.Count(r => r.StartsWith("clear\n")));
                int shapes = results.Count(r => r.EndsWith("\ntarget shape"));
                // With HIV, the target shape shows on no square or on all three. Otherwise it
                // shows on one or two.
                Assert.True(hiv[patient] ? shapes == 0 || shapes == 3 : shapes == 1 || shapes == 2, string.Join("|", results));
                Do("discharge");
            }
            Assert.Contains(true, hiv);
            Assert.Contains(false, hiv);
        }
    }
}
