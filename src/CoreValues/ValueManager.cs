using UnityEngine;


namespace CoreValues
{
    /// <summary>
    /// The game's table of names, levels, chances and texts. Every member is static; the class
    /// itself is not, because BedMovement keeps a field of this type.
    /// Names that players type or that are compared with typed text are lower case.
    /// </summary>
    public class ValueManager
    {
        //--------MENU STATE--------//

        /// <summary>
        /// True while a pause or options menu is open; scanners, laser and typed input then freeze.
        /// </summary>
        public static bool MenuOpen { get; set; }

        //--------CONDITIONS AND TREATMENTS (console options)--------//

        public const string GET_LIFESTYLE_ADVICE = "lifestyle advice";
        public const string GET_DIABETES = "diabetes";
        public const string GET_NEEDS_INSULIN_INJECTION = "needs insulin injection";
        public const string GET_OSTEOPOROSIS = "osteoporosis";
        public const string GET_FOLLOW_UP_SCAN = "follow up scan";
        public const string GET_DRUGS = "drugs";
        public const string GET_BREASTCANCER = "breast cancer";
        public const string GET_SURGERY_AND_RADIOTHERAPY = "surgery and radiotherapy";
        public const string GET_PREOPCHEMO = "preop chemo";
        public const string GET_GU_CANCERS = "gu cancers";
        public const string GET_CHEMOTHERAPY_AND_SURGERY = "chemotherapy and surgery";
        public const string GET_IMMUNOTHERAPY = "immunotherapy";
        public const string GET_HIV = "hiv";
        public const string GET_SPECIAL_CART = "special cart";
        public const string GET_NORMAL_CART = "normal cart";
        public const string GET_BLADDER_CANCER = "bladder cancer";
        public const string GET_STOMACH_CANCER = "stomach cancer";
        public const string GET_BOWEL_CANCER = "bowel cancer";

        /// <summary>
        /// Placeholder the warning text puts in and strips out again; equal to no real entry.
        /// </summary>
        public const string GET_DUMMY = "dummy";

        //--------DIAGNOSIS GUIDE--------//

        public const string GET_GENERAL_TIPS = "general tips";
        public const string GET_PATIENT_CHAT = "patient chat";

        /// <summary>
        /// Example scan of an osteoporosis patient on the OsteoScans bars.
        /// </summary>
        public static readonly Vector2[] Get_diagGuideOsteoPoints =
        {
            new Vector2(970, 12),
            new Vector2(1100, 17),
            new Vector2(1265, 5),
            new Vector2(1656, 3)
        };

        /// <summary>
        /// Example glucose scan of a diabetic patient: the trough is half the peak.
        /// </summary>
        public static readonly Vector2[] Get_diagGuideDiabetesPoints =
        {
            new Vector2(1200, 12),
            new Vector2(1549, 6)
        };

        /// <summary>
        /// Example scan of a breast cancer patient on the BreastScans bars.
        /// </summary>
        public static readonly Vector2[] Get_diagGuideBreastPoints =
        {
            new Vector2(1090, 3),
            new Vector2(1265, 3),
            new Vector2(1303, 4),
            new Vector2(1445, 5),
            new Vector2(1656, 3)
        };

        public static readonly Color Get_osteoPointsColor = Color.yellow;
        public static readonly Color Get_diabetesPointsColor = Color.red;
        public static readonly Color Get_breastPointsColor = Color.green;

        /// <summary>
        /// Old guide: (level, disease index, index of the text object to highlight).
        /// </summary>
        public static readonly Vector3[] GetTutorialHighlighterFlashes =
        {
            new Vector3(1, 1, 0)
        };

        /// <summary>
        /// New guide: (level, list index) of the entries flagged as new on that level.
        /// </summary>
        public static readonly Vector2[] NEWGetTutorialHighlighterFlashes =
        {
            new Vector2(0, 0),
            new Vector2(1, 1),
            new Vector2(2, 2),
            new Vector2(5, 3),
            new Vector2(7, 4),
            new Vector2(12, 5),
            new Vector2(18, 6),
            new Vector2(21, 7)
        };

        public const int GetGeneralTipsVectors = 2;
        public const int GetOsteoVectors = 4;
        public const int GetBreastVectors = 5;
        public const int GetGuVectors = 3;
        public const int GetPatientPicVectors = 2;

        //--------PATIENT GENERATION--------//

        public const int GET_MIN_AGE = 18;
        public const int GET_MAX_AGE = 90;
        public const string GET_MALEGENDER = "male";
        public const string GET_FEMALEGENDER = "female";

        public const float get_chanceOfDiatbetes = 0.3f;
        public const float get_chanceOfOsteo = 0.4f;
        public const float get_chanceOfGuCancers = 0.4f;
        public const float get_chanceOfTwoCancers = 0.5f;
        public const float get_chanceOfThreeCancers = 0.5f;
        public const float get_chanceOfBreastMale = 0.1f;
        public const float get_chanceOfBreastFemale = 0.4f;
        public const float get_chanceNeedsPreOpChemo = 0.5f;
        public const float get_chanceOfHIV = 0.3f;

        //--------CONSOLE AND CHAT COMMANDS--------//

        public const string GET_PRESCRIBE = "prescribe";
        public const string GET_STARTCHAT = "chat";
        public const string GET_STOPCHAT = "stop";

        /// <summary>
        /// The replies a patient chat can expect; each has its own case in GetPlayerInputRegex.
        /// </summary>
        public static readonly string[] chatTypes = { "inquire", "listen", "explain", "empathise" };

        //--------CHEAT WORDS--------//

        /// <summary>
        /// Placeholders in email bodies. The first is not part of the second, and none holds a
        /// comma, quote or '$'.
        /// </summary>
        public const string GET_EMAILCHEATWORDCODE = "CHEATCODE";
        public const string GET_EMAILCHEATWORDCODECHOICE = "CHOICECODE";
        public const string GET_PATIENTCHOICEWORDCODE = "PATIENTCODE";

        /// <summary>
        /// Cheat-type tokens written in special email rows.
        /// </summary>
        public const string GET_RANDOM = "random";
        public const string GET_EXTRATIME = "extratime";
        public const string GET_CLEARGRAPH = "cleargraph";
        public const string GET_REMOVEPOINT = "removepoint";
        public const string GET_REDUCENOISE = "reducenoise";
        public const string GET_REMOVEPATIENT = "removepatient";
        public const string GET_CATCHPATIENT = "catchpatient";

        /// <summary>
        /// Word stems the player types, followed by a number. None is part of another.
        /// </summary>
        public const string Get_extraTimeString = "overtime";
        public const string Get_clearGraphString = "blankslate";
        public const string Get_removePointString = "dropdot";
        public const string Get_reduceNoiseString = "hush";
        public const string Get_removePatientString = "skipbed";
        public const string Get_catchPatientString = "safetynet";

        public const string Get_extraTimeEmailBody = " adds time to the day timer.";
        public const string Get_clearGraphEmailBody = " clears the scan graph.";
        public const string Get_removePointEmailBody = " removes the last scan point.";
        public const string Get_reduceNoiseEmailBody = " reduces scanner noise for the day.";
        public const string Get_removePatientEmailBody = " sends the current patient away.";
        public const string Get_catchPatientEmailBody = " counts your next diagnosis as right.";
        public const string Get_cheatWordOneUseWarning = " Type it in the ward console. It works once.";
        public const string get_cheatWordMultiUseWarning = " Type it in the ward console. It works every time.";
        public const string Get_adminOneUseWarning = " Admin allows one use only.";

        public const string Get_patientChoiceCheatWordText = "Treat this one right for a reward word.";
        public const string Get_emailBodyPatientChoiceNinetyEight = "bone and sugar checks";
        public const string Get_emailBodyPatientChoiceNinetySeven = "possible tumour";
        public const string Get_emailBodyPatientChoiceNinetySix = "possible breast lump";

        /// <summary>
        /// Placeholder in patient fail emails, replaced with the patient's first name.
        /// </summary>
        public const string Get_patientNameKeyword = "PATIENTNAME";

        //--------EMAIL SENDERS--------//

        public const string GET_TEO = "teo";
        public const string GET_KING = "king";
        public const string GET_JANE = "jane";
        public const string GET_ARMONDO = "armondo";
        public const string GET_DENNIS = "dennis";
        public const string GET_HACKER = "hacker";
        public const string GET_ADMIN = "admin";
        public const string GET_NEWS = "news";

        public const string GET_TEOEMAIL = "teo@ward.example";
        public const string GET_KINGEMAIL = "king@ward.example";
        public const string GET_JANEEMAIL = "jane@ward.example";
        public const string GET_ARMONDOEMAIL = "armondo@ward.example";
        public const string GET_DENNISEMAIL = "dennis@ward.example";
        public const string GET_HACKEREMAIL = "unknown@hidden.example";
        public const string GET_ADMINEMAIL = "admin@ward.example";
        public const string GET_NEWSEMAIL = "news@ward.example";

        public const string GET_TEOFULLNAME = "Dr Teo";
        public const string GET_KINGFULLNAME = "Director King";
        public const string GET_JANEFULLNAME = "Nurse Jane";
        public const string GET_ARMONODOFULLNAME = "Armondo";
        public const string GET_DENNISFULLNAME = "Dennis";
        public const string GET_ADMINFULLNAME = "Ward Admin";
        public const string GET_UNKNOWNFULLNAME = "Unknown Sender";

        //--------EMAIL REPLY CHOICE INDEXES--------//

        /// <summary>
        /// 100 is Email's default for rows with no choice data. The special indexes sit above it;
        /// rows of Choice Emails/1 use 0 upwards.
        /// </summary>
        public const int GET_INDEXFORNOEMAILTOSEND = 100;
        public const int GET_INDEXFORSIDINGWITHHACKER = 101;
        public const int GET_INDEXFOROBJECTIVESACCURACYCHANGE = 102;
        public const int GET_INDEXFORADDINGONEPATIENTTOBJECTIVES = 103;
        public const int GET_INDEXFORADDINGTWOPATIENTSTOBJECTIVES = 104;
        public const int GET_INDEXFORBEDUPGRADE = 105;
        public const int GET_INDEXFORSCANMOVEMENTUPGRADE = 106;
        public const int GET_INDEXFORSCANNOISEUPGRADE = 107;
        public const int GET_INDEXFORSCANRATEUPGRADE = 108;
        public const int GET_INDEXFORREDUCINGDIFFICULTY = 109;
        public const int GET_INDEXFORSKIPPINGHACKLEVEL = 110;
        public const int GET_INDEXFORSIDINGWITHKING = 111;
        public const int GET_INDEXFORSIDINGWITHTEO = 112;
        public const int GET_INDEXFORCHOOSINGFIRSTCHOICEPATIENT = 113;
        public const int GET_INDEXFORCHOOSINGSECONDCHOICEPATIENT = 114;
        public const int GET_INDEXFORADDINGFRIENDSHIPCOUNTER = 115;

        /// <summary>
        /// Rows of Choice Emails/1 whose reply also raises the friendship counter.
        /// </summary>
        public static readonly int[] GET_CHOICEEMAILINDEXSTHATINCREASEFRIENDCOUNTER = { 2 };

        //--------LEVEL THRESHOLDS--------//

        public const int GetLevelPatientHistoryAvailable = 1;
        public const int GetLevelGraphIsAvailable = 2;
        public const int GetLevelGlucoseAppears = 2;
        public const int GetLevelWhenErrorPointsSameColour = 4;
        public const int GetLevelOsteoAppears = 5;
        public const int GetLevelPatientChatAppears = 7;
        public const int GetLevelTimerAppears = 10;
        public const int GetLevelSingleFSCAppears = 12;
        public const int GetLevelFullFSCAppears = 15;
        public const int GetLevelBreastCancerAppears = 18;
        public const int GetLevelHIVAppears = 21;
        public const int GetLevelRoboGUIReversed = 14;
        public const int GET_LEVELSWITHTEOHACKSROBOSPEED = 11;

        /// <summary>
        /// Day 24 is the last playable day; passing it moves to 25, which loads the ending.
        /// </summary>
        public const int GetLastLevel = 25;

        public const int GetLevelWhenHackerChoiceOffered = 8;
        public const int GetLevelWhenKingChoiceOffered = 13;
        public const int GetLevelTeoChoiceOffered = 16;
        public const int GetLevelWhenLeaveEmailsStart = 19;
        public const int GetLevelPatientFailEmailsSet = 3;
        public const int GetLevelWhenPrisonersAppear = 20;
        public const int GetFriendRewardLevel = 23;

        //--------LEVEL LISTS--------//

        public static readonly int[] GET_LEVELSWITHPATIENTCHOICE = { 6, 16 };
        public static readonly int[] GET_LEVELSWITHSPECIALHACKEREMAILSTOADD = { 8, 12, 20 };
        public static readonly int[] GET_LEVELSWITHSPECIALOBJECTIVES = { 11, 18 };
        public static readonly int[] GET_LEVELSWITHACCURACYAT100 = { 22, 24 };
        public static readonly int[] GET_LEVELSWITHACCURACYAT0 = { 24 };

        //--------STORY, FRIENDSHIP, ENDINGS--------//

        public const int Get_friendTarget = 3;
        public const string Get_kingFriendEnding = "kingfriend";
        public const string Get_firedFriendEnding = "firedfriend";
        public const string Get_firedEnding = "fired";
        public const float Get_chanceOfPatientFailEmail = 0.3f;
        public const float get_patientChatChanceNotComplain = 0.5f;

        //--------MACHINE STATS AND SCANNING--------//

        public const float GetBedSpeed = 1f;
        public const float GetBedMovementChange = 0.5f;
        public const float GetScannerSpeed = 6f;
        public const float GetScannerSpeedChange = 1f;
        public const float GetScannerNoise = 0.2f;
        public const float GetScannerNoiseChange = -0.05f;
        public const float GetScannerNoiseLimitMin = 0.05f;
        public const float GetScanRate = 1f;
        public const float GetScanRateChange = -0.2f;
        public const float GetScanPenalty = 2f;

        /// <summary>
        /// Fresh x jitter for noise points on each read.
        /// </summary>
        public static int GetErrorXVariance
        {
            get
            {
                return Random.Range(-15, 16);
            }
        }

        /// <summary>
        /// Fresh x jitter for good breast and glucose points on each read; always under 20, so it
        /// is not mistaken for the pre-op shift.
        /// </summary>
        public static int GetBreastXCoOrdVariance
        {
            get
            {
                return Random.Range(-10, 11);
            }
        }

        /// <summary>
        /// Fresh x jitter for good osteoporosis points on each read.
        /// </summary>
        public static int CreateXCoOrdVariance
        {
            get
            {
                return Random.Range(-10, 11);
            }
        }

        //--------MISC--------//

        public const int GET_ADDEDTIME = 2;
    }
}
