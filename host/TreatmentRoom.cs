/*
 * Builds the treatment room scene: cameras and a warning box, timer and heart rate, the console
 * with its command parser and page display, patient history, chat, bed, graph series, the patient
 * spawner, scanners and laser, targets, the summary, the day controller and an in-room guide.
 * Objects are made first and cross-linked afterwards, so most components hold references to
 * objects made earlier. A few links are set from both ends, such as chat manager and patient, or
 * bed and day controller. Some groups sit behind HideUntilCertainLevel gates or HideScanTilLevel,
 * and the scanners, summary, warning and guide start inactive.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>Levels that have a console-pages file in src/TextFiles/Console Pages.</summary>
        const int Levels = 25;

        /// <summary>Option lines on the room console.</summary>
        const int ConsoleLines = 10;

        /// <summary>
        /// Places a scanner at world position (x, y, 0) with sound, a 2D collider, a renderer, a
        /// colour lerp and the scan component T. Session's scan action moves the laser to this
        /// position.
        /// </summary>
        static GameObject Scanner<T>(string name, GameObject parent, float x, float y) where T : DiseaseScan
        {
            GameObject go = Make(name, parent);
            go.transform.position = new Vector3(x, y, 0);
            go.AddComponent<AudioSource>();
            go.AddComponent<Collider2D>();
            go.AddComponent<MeshRenderer>();
            go.AddComponent<MaterialColourLerp>();
            go.AddComponent<T>();
            return go;
        }

        static GameObject PatientModel(string name)
        {
            // Each patient model is a prefab from Engine.Prefab with a SpriteRenderer added, and
            // each list below holds one model.
            GameObject model = Engine.Prefab(name);
            model.AddComponent<SpriteRenderer>();
            return model;
        }

        // Shows target from the level that the flag gives.
        static void Gate(GameObject target, System.Action<HideUntilCertainLevel> flag)
        {
            // The gate is a root object named after target plus " gate", so hiding target does not
            // hide the gate. The flag lambda sets which level flag it checks, for example isTimer
            // for the timer.
            HideUntilCertainLevel gate = Make(target.name + " gate").AddComponent<HideUntilCertainLevel>();
            gate.target = target;
            flag(gate);
        }

        // The whole day: console, bed, patient, history, targets, timer, scanners, graph, FSC,
        // chat, warnings, the summary, and the guide that opens inside the room.
        static void TreatmentRoom()
        {
            AddAudio(false);
            GameObject camera = Make("Main Camera");
            camera.tag = "MainCamera";
            // The camera sits at z = -10, looking toward the scene at z = 0.
            camera.transform.position = new Vector3(0, 0, -10);
            Camera mainCamera = camera.AddComponent<Camera>();
            camera.AddComponent<AudioSource>();
            // The warning box lives on the main camera. The warning and warning-line objects each
            // get DestroyVectorLine and ReActivateVectorLines, and the warning text breaks lines
            // every 60 letters. Delays are 1.5 s before and 5 s after, and the warning starts
            // inactive.
            WarningBox warningBox = camera.AddComponent<WarningBox>();
            warningBox.warning = Make("warning");
            warningBox.warning.AddComponent<DestroyVectorLine>();
            warningBox.warning.AddComponent<ReActivateVectorLines>();
            warningBox.warning.AddComponent<ClickToRemoveEmailWarningBox>();
            warningBox.warningLine = Make("warning line");
            warningBox.warningLine.AddComponent<DestroyVectorLine>();
            warningBox.warningLine.AddComponent<ReActivateVectorLines>();
            GameObject warningText = Mesh("warning text", warningBox.warning).gameObject;
            warningText.AddComponent<InsertLineBreak>().cutOff = 60;
            warningBox.warningBoxText = warningText.AddComponent<WarningBoxText>();
            warningBox.delayBefore = 1.5f;
            warningBox.delayAfter = 5;
            warningBox.warning.SetActive(false);
            // The guide camera starts inactive and is handed to the in-room guide at the end,
            // together with the main camera.
            Camera diagCamera = Make("guide camera").AddComponent<Camera>();
            diagCamera.gameObject.SetActive(false);
            GameObject vectorCam = Make("VectorCam");
            vectorCam.transform.localPosition = new Vector3(0, 2, 0);
            vectorCam.AddComponent<Camera>();

            Timer timer = Mesh("timer").gameObject.AddComponent<Timer>();
            Gate(timer.gameObject, g => g.isTimer = true);
            HeartRateVariance heart = Mesh("heart rate").gameObject.AddComponent<HeartRateVariance>();

            GameObject console = Make("console");
            console.AddComponent<Text>();
            console.AddComponent<AudioSource>();
            console.AddComponent<NewAllowPlayerInput>().inTreatmentRoom = true;
            GetPlayerInputRegex parser = console.AddComponent<GetPlayerInputRegex>();
            // The parser needs at least 4 input characters, knows five generic commands and holds
            // the timer.
            parser.minCommandInput = 4;
            parser.genericCommands = new List<string> { "discharge", "prescribe", "next", "back", "remove" };
            parser.timer = timer;

            GameObject bounds = Make("Consolebounds");
            CreateConsolePages pages = bounds.AddComponent<CreateConsolePages>();
            // One asset is loaded per level, 0 to 24, in order, so index n is Console Pages/n.txt.
            // All 25 files are read now, while the scene is built.
            for (int level = 0; level < Levels; level++) pages.ConsolePagesByLevelAssets.Add(TextFile("Console Pages/" + level));
            pages.playerInput = console;
            DisplayConsolePages display = bounds.AddComponent<DisplayConsolePages>();
            display.title = Mesh("console title", bounds);
            // The option TextMeshes go in as option1 to option10, so list index i is option i + 1.
            for (int i = 1; i <= ConsoleLines; i++) display.optionTexts.Add(Mesh("option" + i, bounds));
            display.errorText = Mesh("console status", bounds);
            display.errorDelay = 3;

            GameObject history = Make("PatientHistory");
            PatientHistoryController patientHistory = history.AddComponent<PatientHistoryController>();
            GameObject card = Make("history card", history);
            patientHistory.nameText = Mesh("patient name", card);
            patientHistory.ageText = Mesh("patient age", card);
            patientHistory.genderText = Mesh("patient gender", card);
            patientHistory.hintText = Mesh("patient notes", card);
            // Only the card is gated, so PatientHistory and its controller stay active while the
            // fields are hidden.
            Gate(card, g => g.isPatientHistory = true);

            GameObject chatGroup = Make("chat panel");
            GameObject chat = Make("chat", chatGroup);
            chat.AddComponent<Animator>();
            chat.AddComponent<ChatPanelControl>();
            // "patient says" is a sibling of chat under chatGroup, so the one gate on chatGroup
            // covers both.
            AutoType patientChat = Typed("patient says", chatGroup);
            PatientChatManager chatManager = chat.AddComponent<PatientChatManager>();
            Gate(chatGroup, g => g.isPatientChat = true);
            parser.patientChat = chatManager;
            parser.patientChatAutotype = patientChat;

            GameObject bed = Make("bed");
            bed.transform.position = new Vector3(-11, 0, 0);
            bed.AddComponent<AudioSource>();
            BedMovement bedMovement = bed.AddComponent<BedMovement>();
            bedMovement.scale = heart;
            bedMovement.treatmentRoomText = display;
            parser.bedMovement = bedMovement;

            GameObject graph = Make("graph");
            WMG_Series scanPoints = Make("scan points", graph).AddComponent<WMG_Series>();
            WMG_Series glucosePoints = Make("glucose points", graph).AddComponent<WMG_Series>();
            WMG_Series noisePoints = Make("noise points", graph).AddComponent<WMG_Series>();
            Gate(graph, g => g.isGraph = true);

            GameObject spawner = Make("patient spawner");
            // The spawner is a root object, so its local position is its world position: the bed's
            // x of -11, half a unit higher.
            spawner.transform.localPosition = new Vector3(-11, 0.5f, 0);
            CurrentPatient currentPatient = spawner.AddComponent<CurrentPatient>();
            currentPatient.errorPoints = noisePoints;
            currentPatient.patientHistoryController = patientHistory;
            currentPatient.playerInput = parser;
            currentPatient.differentPatientsMale = new Object[] { PatientModel("man") };
            currentPatient.differentPatientsFemale = new Object[] { PatientModel("woman") };
            currentPatient.oldPatientsMale = new Object[] { PatientModel("old man") };
            currentPatient.oldPatientsFemale = new Object[] { PatientModel("old woman") };
            currentPatient.bed = bed;
            currentPatient.patientChatManager = chatManager;
            // scanPoints is both the first graph series and graphPoints, glucosePoints is the
            // second series, and noisePoints is set as errorPoints.
            currentPatient.graphSeries = new[] { scanPoints, glucosePoints };
            currentPatient.graphPoints = scanPoints;
            // These back-links point to the patient made just above, which is why they come after
            // it.
            chatManager.currentPatient = currentPatient;
            parser.currentPatient = currentPatient;
            bedMovement.currentPatient = currentPatient;

            // The scanners, each behind its level: osteo, breast, the FSC squares, glucose.
            GameObject scanners = Make("scanners");
            // The three scanners sit at y 2 with x of -3, -1.5 and 0. The FSC squares below sit at
            // y 3.5 with x = -3 + 1.5i, giving the same -3, -1.5 and 0.
            GameObject osteo = Scanner<OsteoScans>("osteo scanner", scanners, -3, 2);
            GameObject breast = Scanner<BreastScans>("breast scanner", scanners, -1.5f, 2);
            GameObject glucose = Scanner<GlucoseScans>("glucose scanner", scanners, 0, 2);
            GameObject fsc = Make("fsc", scanners);
            GUCancerManager guCancers = fsc.AddComponent<GUCancerManager>();
            guCancers.tumourScans = new TumourScans[3];
            currentPatient.FSCsquares = new FalseColourImageScanning[3];
            GameObject[] otherSquares = new GameObject[2];
            RandomFSCOrder order = fsc.AddComponent<RandomFSCOrder>();
            for (int i = 0; i < 3; i++)
            {
                GameObject square = Scanner<TumourScans>("fsc scanner" + (i + 1), fsc, -3 + 1.5f * i, 3.5f);
                TumourScans tumour = square.GetComponent<TumourScans>();
                FalseColourImageScanning colours = square.AddComponent<FalseColourImageScanning>();
                colours.square = Make("fsc square" + (i + 1), square).AddComponent<SpriteRenderer>();
                colours.result = Mesh("fsc result" + (i + 1), square);
                tumour.colourScanner = colours;
                tumour.randomFSCOrder = order;
                tumour.index = i;
                guCancers.tumourScans[i] = tumour;
                currentPatient.FSCsquares[i] = colours;
                // otherSquares gets squares 2 and 3 (i = 1 and 2) at indices 0 and 1. Square 1 is
                // left out, and the array goes to HideScanTilLevel as otherGuCancers.
                if (i > 0) otherSquares[i - 1] = square;
            }
            // Made after the scanners, so that in the frame of the click that unlocks the laser
            // they still see it locked and take no scan.
            GameObject laser = Make(Laser);
            // The laser gets a collider that Session passes to the scanner trigger calls, an aim
            // child and the robo GUI hack with its shake.
            laser.AddComponent<Collider2D>();
            LaserMovement laserMovement = laser.AddComponent<LaserMovement>();
            laserMovement.aim = Make("aim", laser);
            TeoRoboGuiHack hack = laser.AddComponent<TeoRoboGuiHack>();
            hack.roboGUIShake = Make("robo gui").AddComponent<RoboGUIShake>();

            currentPatient.glucoseScan = glucose.GetComponent<GlucoseScans>();
            currentPatient.guCancerManager = guCancers;
            GameObject[] scannerObjects = { osteo, breast, fsc, glucose };
            List<DiseaseScan> all = new List<DiseaseScan>();
            // Scans are gathered while the groups are still active, because
            // GetComponentsInChildren skips inactive objects by default. The list includes osteo,
            // breast, the three TumourScans under fsc and glucose.
            foreach (GameObject s in scannerObjects) all.AddRange(s.GetComponentsInChildren<DiseaseScan>());
            foreach (DiseaseScan scan in all)
            {
                // Each scan's diseaseTriggers lists every other gathered scan, not itself. Every
                // scan gets the same laser, aim, bed and patient, plus its own new blank good and
                // bad clips.
                scan.diseaseTriggers = all.FindAll(other => other != scan).ToArray();
                scan.laserMovement = laserMovement;
                scan.aim = laserMovement.aim;
                scan.bedMovement = bedMovement;
                scan.currentPatient = currentPatient;
                scan.goodScan = new AudioClip();
                scan.badScan = new AudioClip();
            }
            // Osteo and glucose get noisePoints as badScanSet, but breast gets none here. Glucose
            // plots to glucosePoints; the others plot to scanPoints.
            OsteoScans osteoScans = osteo.GetComponent<OsteoScans>();
            osteoScans.graphPointSet = scanPoints;
            osteoScans.badScanSet = noisePoints;
            osteoScans.scannerColour = osteo.GetComponent<MaterialColourLerp>();
            osteoScans.heartRate = heart;
            BreastScans breastScans = breast.GetComponent<BreastScans>();
            breastScans.graphPointSet = scanPoints;
            breastScans.scannerColour = breast.GetComponent<MaterialColourLerp>();
            breastScans.heartRate = heart;
            GlucoseScans glucoseScans = glucose.GetComponent<GlucoseScans>();
            glucoseScans.graphPointSet = glucosePoints;
            glucoseScans.badScanSet = noisePoints;
            glucoseScans.scannerColour = glucose.GetComponent<MaterialColourLerp>();
            glucoseScans.heartRate = heart;
            foreach (TumourScans tumour in guCancers.tumourScans)
            {
                tumour.scannerColour = tumour.GetComponent<MaterialColourLerp>();
                tumour.heartRate = heart;
            }
            // The four groups are hidden only after the loop above has gathered their scans.
            // HideScanTilLevel holds them along with the two other squares.
            foreach (GameObject s in scannerObjects) s.SetActive(false);
            HideScanTilLevel scanGates = scanners.AddComponent<HideScanTilLevel>();
            scanGates.scannerObjects = scannerObjects;
            scanGates.otherGuCancers = otherSquares;

            GameObject target = Typed("target text").gameObject;
            TreatmentRoomTargetTextDisplay targets = target.AddComponent<TreatmentRoomTargetTextDisplay>();
            targets.objectives = TextFile("Objectives");
            targets.timer = timer;
            // The reveal object enables the target text after a 0.5 delay.
            EnableObjectsTimeLoop reveal = Make("reveal").AddComponent<EnableObjectsTimeLoop>();
            reveal.gameObjects = new List<GameObject> { target };
            reveal.delay = 0.5f;

            GameObject summary = Make("summary");
            SummaryTextAlternative summaryText = summary.AddComponent<SummaryTextAlternative>();
            summaryText.scaleOnSummary = new GameObject[0];
            summaryText.accuracy = Typed("accuracy", summary).gameObject;
            summaryText.patientsSeen = Typed("patients seen", summary).gameObject;
            summaryText.status = Typed("status", summary).gameObject;
            summaryText.status.AddComponent<AudioSource>();
            summaryText.status.AddComponent<SummaryWinLoseSound>();
            // The three summary lines are tagged "summary" and revealed one after another at 0.3
            // intervals, while the summary itself starts hidden.
            foreach (GameObject line in new[] { summaryText.accuracy, summaryText.patientsSeen, summaryText.status }) line.tag = "summary";
            EnableObjectsTimeLoop summaryReveal = summary.AddComponent<EnableObjectsTimeLoop>();
            summaryReveal.gameObjects = new List<GameObject> { summaryText.accuracy, summaryText.patientsSeen, summaryText.status };
            summaryReveal.delay = 0.3f;
            summary.SetActive(false);

            // The day controller and bedMovement link to each other, so both exist before either
            // link is set.
            DayController day = Make("Day Controller").AddComponent<DayController>();
            day.bedMovement = bedMovement;
            day.laserMovement = laserMovement;
            day.summaryPanel = summary;
            day.timer = timer;
            bedMovement.dayController = day;

            // Guide(true) builds the full guide for the room and hides it. The "Diagnosis Guide"
            // object holds the guide together with chat, laser and both cameras.
            GameObject guide = Guide(true);
            guide.SetActive(false);
            GameObject guideButton = Make("Diagnosis Guide");
            NewShowDiagGuideInTreatmentRoom inRoom = guideButton.AddComponent<NewShowDiagGuideInTreatmentRoom>();
            inRoom.DiagGuide = guide;
            inRoom.chat = chat;
            inRoom.laserMovement = laserMovement;
            inRoom.diagCamera = diagCamera;
            inRoom.mainCamera = mainCamera;
        }
    }
}
