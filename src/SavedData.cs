/*
 * Holds a snapshot of the player's progress in a serializable class so BinaryFormatter can write
 * it to disk. GetDataToSave and SetDataFromLoad copy one group of fields out of a PlayerStats and
 * back into it. SaveUnlockData and SetUnlockDataFromLoad handle a separate group of ending flags.
 * In practice, one instance is filled either for the main save or for the unlocks save.
 */
using System.Collections.Generic;



/// <summary>
/// BinaryFormatter writes every field, private ones included, so each stored type, such as Email,
/// Patient and the nested lists, must itself be serializable for a save or load to succeed.
/// </summary>
[System.Serializable]
public class SavedData {

    // Player Stats
    string playerName;
    bool initialSaveChoice;
    float bedMovementSpeed;
    float scannerSpeed;
    float scannerNoise;
    float scanRate;
    int specialObjectivesCounter;
    bool specialObjectivesLevelChosen;

    // Email Stuff
    List<Email> activeEmails;
    List<string> answeredEmailBodies;
    List<string> tempAnsweredEmailBodies;
    List<string> oneUseCheatWords;
    List<string> choiceCheatWords;
    List<string> unlockedCheatWords;
    List<Email> choiceEmailsToBeAdded;

    List<List<string>> failedPatients;

    // Disconnected Level Stuff
    int level;
    int previousLevel;
    /// <summary>
    /// It is public because SaveManager sets it and reads it back to choose the scene to load.
    /// GetDataToSave does not fill it.
    /// </summary>
    public string currentLevel;
    bool initialChoiceWasSave;
    bool sideWithHacker;
    bool sideWithKing;
    bool sideWithTeo;
    bool betrayHacker;
    bool betrayKing;

    float totalPatientsSeen;
    int patientsToAdd;


    int accuracyModifier;
    int patientsModifier;
    int newAccuracy;

    bool skipNextHackLevel;

    // EndingRelated stuff
    public bool teoEndingUnlocked;
    bool hackerEndingUnlocked;
    public bool kingEndingUnlocked;
    bool firedEndingUnlocked;

    bool kingFriendEndingUnlocked;
    bool firedFriendEndingUnlocked;

    int emailDifference;
    int friendshipCounter;

    bool levelSelectUnlocked;

    List<Patient> choicePatients;
    List<List<string>> choicePatientDetails;

    bool useChoicePatient;
    int choicePatientIndexToUse;
    string ignoredChoicePatientGender;

    int choiceCheatWordCounter;
    bool getAccuracyReward;



    /// <summary>
    /// The list fields are assigned by reference, so this object shares those lists with
    /// playerStats. Their contents are captured when SaveManager serializes the object right
    /// afterwards.
    /// </summary>
    public void GetDataToSave(PlayerStats playerStats)
    {

        playerName = playerStats.playerName;
        // This field and initialChoiceWasSave below both take playerStats.initialChoiceWasSave, so
        // they always hold the same value here.
        initialSaveChoice = playerStats.initialChoiceWasSave;
        bedMovementSpeed = playerStats.bedMovementSpeed;
        scannerSpeed = playerStats.scannerSpeed;
        scannerNoise = playerStats.scannerNoise;
        scanRate = playerStats.scanRate;
        activeEmails = playerStats.activeEmails;
        level = playerStats.level;
        answeredEmailBodies = playerStats.answeredEmailBodies;
        choiceEmailsToBeAdded = playerStats.choiceEmailsToAdd;
        oneUseCheatWords = playerStats.oneUseCheatWords;
        unlockedCheatWords = playerStats.unlockedCheatWords;
        specialObjectivesCounter = playerStats.specialObjectivesCounter;
        specialObjectivesLevelChosen = playerStats.specialObjectivesLevelChosen;

        // Game related 

        initialChoiceWasSave = playerStats.initialChoiceWasSave;
        sideWithHacker = playerStats.sideWithHacker;
        sideWithKing = playerStats.sideWithKing;
        sideWithTeo = playerStats.sideWithTeo;
        totalPatientsSeen = playerStats.totalPatientsSeen;

        failedPatients = playerStats.failedPatients;

        patientsToAdd = playerStats.patientsToAdd;
        skipNextHackLevel = playerStats.skipHackerLevel;

        accuracyModifier = playerStats.accuracyModifier;
        patientsModifier = playerStats.patientsModifier;
        newAccuracy = playerStats.newAccuracy;


        // Ending

        emailDifference = playerStats.emailDifference;
        friendshipCounter = playerStats.friendShipCounter;


        choicePatients = playerStats.choicePatients;
        choicePatientDetails = playerStats.choicePatientDetails;

        useChoicePatient = playerStats.useChoicePatient;
        choicePatientIndexToUse = playerStats.choicePatientIndexToUse;
        ignoredChoicePatientGender = playerStats.ignoredChoicePatientGender;

        choiceCheatWords = playerStats.choiceCheatWords;
        choiceCheatWordCounter = playerStats.choiceCheatWordCounter;


        tempAnsweredEmailBodies = playerStats.tempAnsweredEmailBodies;

        getAccuracyReward = playerStats.getAccuracyReward;
        previousLevel = playerStats.previousLevel;
    }

    /// <summary>
    /// Each ending flag becomes true if unlock equals that ending's ValueManager value or if
    /// oldSave already had it set, so unlocks only accumulate. For example, with teo set in oldSave
    /// and unlock equal to GET_KING, the result has both teo and king set. An unlock that matches
    /// no ending simply carries the old flags over.
    /// </summary>
    public void SaveUnlockData(string unlock, SavedData oldSave)
    {

        if (unlock == CoreValues.ValueManager.GET_TEO || oldSave.teoEndingUnlocked == true)
        {
            teoEndingUnlocked = true;
        }

        if (unlock == CoreValues.ValueManager.GET_HACKER || oldSave.hackerEndingUnlocked == true)
        {
            hackerEndingUnlocked = true;
        }

        if (unlock == CoreValues.ValueManager.GET_KING || oldSave.kingEndingUnlocked == true)
        {
            kingEndingUnlocked = true;
        }

        if (unlock == CoreValues.ValueManager.Get_kingFriendEnding || oldSave.kingFriendEndingUnlocked == true)
        {
            kingFriendEndingUnlocked = true;
        }

        if (unlock == CoreValues.ValueManager.Get_firedFriendEnding || oldSave.firedFriendEndingUnlocked == true)
        {
            firedFriendEndingUnlocked = true;
        }

        if (unlock == CoreValues.ValueManager.Get_firedEnding || oldSave.firedEndingUnlocked == true)
        {
            firedEndingUnlocked = true;
        }

// always unlock level select
        levelSelectUnlocked = true;


    }


    /// <summary>
    /// Writes every progress field back into playerStats and replaces its lists with the
    /// deserialized ones. The ending flags are not touched here.
    /// </summary>
    public void SetDataFromLoad(PlayerStats playerStats)
    {

        playerStats.playerName = playerName;
        playerStats.initialChoiceWasSave = initialSaveChoice;
        playerStats.bedMovementSpeed = bedMovementSpeed;
        playerStats.scannerSpeed = scannerSpeed;
        playerStats.scannerNoise = scannerNoise;
        playerStats.scanRate = scanRate;
        playerStats.activeEmails = activeEmails;
        playerStats.level = level;
        playerStats.answeredEmailBodies = answeredEmailBodies;
        playerStats.choiceEmailsToAdd = choiceEmailsToBeAdded;
        playerStats.oneUseCheatWords = oneUseCheatWords;
        playerStats.unlockedCheatWords = unlockedCheatWords;
        playerStats.specialObjectivesCounter = specialObjectivesCounter;
        playerStats.specialObjectivesLevelChosen = specialObjectivesLevelChosen;


        // Game related stuff again 

        playerStats.initialChoiceWasSave = initialChoiceWasSave;
        playerStats.sideWithHacker = sideWithHacker;
        playerStats.sideWithKing = sideWithKing;
        playerStats.sideWithTeo = sideWithTeo;
        playerStats.totalPatientsSeen = totalPatientsSeen;

        playerStats.failedPatients = failedPatients;

        playerStats.patientsToAdd = patientsToAdd;
        playerStats.skipHackerLevel = skipNextHackLevel;

        playerStats.accuracyModifier = accuracyModifier;
        playerStats.patientsModifier = patientsModifier;
        playerStats.newAccuracy = newAccuracy;


        // And now the ending stuff
        playerStats.emailDifference = emailDifference;
        playerStats.friendShipCounter = friendshipCounter;

        playerStats.choicePatients = choicePatients;
        playerStats.choicePatientDetails = choicePatientDetails;

        playerStats.useChoicePatient = useChoicePatient;
        playerStats.choicePatientIndexToUse = choicePatientIndexToUse;
        playerStats.ignoredChoicePatientGender = ignoredChoicePatientGender;

        playerStats.choiceCheatWords = choiceCheatWords;
        playerStats.choiceCheatWordCounter = choiceCheatWordCounter;

        playerStats.tempAnsweredEmailBodies = tempAnsweredEmailBodies;

        playerStats.getAccuracyReward = getAccuracyReward;
        playerStats.previousLevel = previousLevel;


    }

    /// <summary>
    /// The hacker, king and teo unlock flags are written into the sideWith fields of playerStats.
    /// The fired, friend and level-select flags go to the matching unlock fields.
    /// </summary>
    public void SetUnlockDataFromLoad(PlayerStats playerStats)
    {
        playerStats.sideWithHacker = hackerEndingUnlocked;
        playerStats.sideWithKing = kingEndingUnlocked;
        playerStats.sideWithTeo = teoEndingUnlocked;
        playerStats.firedEndingUnlocked = firedEndingUnlocked;
        playerStats.kingFriendEndingUnlocked = kingFriendEndingUnlocked;
        playerStats.firedFriendEndingUnlocked = firedFriendEndingUnlocked;
        playerStats.levelSelectUnlocked = levelSelectUnlocked;
    }
    
}
