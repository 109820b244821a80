/*
 * Keeps player progress alive across scenes and drives the inbox, diagnosis scoring and level
 * progression. CorrectDiagnosis compares the console entries against the conditions stored by
 * StoreCurrentPatientConditions, then updates counts and accuracy and records mistreated patients.
 * At day end PrepareEmailsForNextLevel sets passedLevel from currentObjectives and calls
 * AddNewEmailToActiveList. That method either starts a new level and pushes main-track, route,
 * reward and objective emails to the front of activeEmails, or repeats the level with a fail
 * email. Emails come from Resources text assets addressed by folder and numeric file index. Many
 * setters only raise flags or queue emails in choiceEmailsToAdd, which the next new-level pass
 * delivers.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerStats : MonoBehaviour {

	public string playerName;

	/// <summary>
	/// When true, blocks the Teo and leave email tracks in GetChoiceTrackEmails.
	/// </summary>
	public bool initialChoiceWasSave;

    //--------CHOICE STATS

	public bool sideWithHacker;
	public bool sideWithKing;
	public bool sideWithTeo;

	
	public bool firedEndingUnlocked;	
	public bool kingFriendEndingUnlocked;
	public bool firedFriendEndingUnlocked;

	public bool levelSelectUnlocked;
	public bool levelSelect;

	/// <summary>
	/// Stored as floats but raised by one per patient; Accuracy divides correctDiagnoses by these
	/// counts.
	/// </summary>
	public float totalPatientsSeen;
	public float dailyPatientsSeen;
	public float correctDiagnoses;
	/// <summary>
	/// Percentages from 0 to 100 once at least one patient is seen, computed in Accuracy.
	/// </summary>
	public double dailyAccuracy;
	public double totalAccuracy;

	/// <summary>
	/// Inbox, newest first, because AddEmailsAndReorder puts every added email at index 0.
	/// </summary>
	public List<Email> activeEmails = new List<Email>();
	public List<string> answeredEmailBodies = new List<string>();
	/// <summary>
	/// Bodies of answered priority emails; endOfDayReset empties this list each day, unlike
	/// answeredEmailBodies.
	/// </summary>
	public List<string> tempAnsweredEmailBodies = new List<string>();

    //-----COMPUTER STATS-----//
	public float bedMovementSpeed;	
	public float scannerSpeed;
	public float scannerNoise;
	/// <summary>
	/// Working copy of scannerNoise, restored from it in Awake and at each end of day.
	/// </summary>
	public float scanNoiseCopy;
	public float scanRate;

	/// <summary>
	/// Position of the current level in the special-objectives level array; it picks which email in
	/// the objective files is used.
	/// </summary>
	public int specialObjectivesCounter;

	public bool specialObjectivesLevelChosen;

    //------OTHER STUFF---------//

	public int endDemoLevel;

    public bool emailsReady;

    /// <summary>
    /// Number of emails in the initial inbox built in Awake.
    /// </summary>
    public int emailDifference;

	/// <summary>
	/// Last level whose new-level emails were sent; calling AddNewEmailToActiveList again at the
	/// same level takes the fail branch.
	/// </summary>
	public int previousLevel;

	/// <summary>
	/// Filled by AddChoiceEmails, AddChoiceEmails2 and AddOtherSpecialEmails, then flushed into the
	/// inbox and cleared on the next new level.
	/// </summary>
	public List<Email> choiceEmailsToAdd = new List<Email>();

	/// <summary>
	/// Each entry is a two-item list, patient first name then gender, as written by
	/// StoreFailedPatients.
	/// </summary>
	public List<List<string>> failedPatients = new List<List<string>>();

    /// <summary>
    /// Fail email picked on the last repeated level, so the next random pick can step past it.
    /// </summary>
    int previousFailEmailIndex;

	public List<string> oneUseCheatWords = new List<string>();
	public List<string> unlockedCheatWords = new List<string>();
	public List<string> choiceCheatWords = new List<string>();
	/// <summary>
	/// Cheat words spent this level: they are removed from the one-use lists only when a new level
	/// starts, and this list is just emptied when the level is repeated.
	/// </summary>
	public List<string> cheatWordsToRemoveIfLevelPassed = new List<string>();

	public CurrentPatient currentPatient;

	/// <summary>
	/// Element 0 is the patient target; element 1, when present, is the accuracy target in percent.
	/// </summary>
	public List<int> currentObjectives = new List<int>();
	
	public bool progressToNextLevel;
	public bool passedLevel;
	public int level;
	
	public bool skipHackerLevel;

    /// <summary>
    /// Holds the caller's list itself, so ClearPatientConditions empties that same list object.
    /// </summary>
    List<string> patientConditions;

	//---------------AGENT KOSCHEI CHAT STUFF

	public bool patientChatPassed;

	float colleagueChanceOfCatchingPatient;

	/// <summary>
	/// Set by ActivateCatchPatientCheat; makes the next CorrectDiagnosis count as correct whatever
	/// was entered, then it is reset.
	/// </summary>
	bool catchCheatActive;

	/// <summary>
	/// Extra patients for the day, raised by AddPatientsToObjectives and by dropping a choice
	/// patient, and zeroed in endOfDayReset.
	/// </summary>
	public int patientsToAdd;
	public int newAccuracy;
	public int accuracyModifier;
	public int patientsModifier;

	public int friendShipCounter;
	public bool friendShipEndingUnlocked;

	public bool useChoicePatient;
	public int choicePatientIndexToUse;

	public List<Patient> choicePatients = new List<Patient>();
	/// <summary>
	/// One detail list per generated choice patient; element 1 is read as the gender and the last
	/// element is the cheat word index as text.
	/// </summary>
	public List<List<string>> choicePatientDetails = new List<List<string>>();
	/// <summary>
	/// The value "none" selects the base Patient Choice Emails folder instead of a gender
	/// subfolder.
	/// </summary>
	public string ignoredChoicePatientGender = "none";

	/// <summary>
	/// CorrectDiagnosis records the choice patient's result while this is set, then clears it.
	/// </summary>
	public bool onChoicePatientNow;

	bool choicePatientRight;
	bool choicePatientSeen;
	bool usedChoiceCheatWord;

	public int choiceCheatWordCounter;

	/// <summary>
	/// Flips with each reward email, so 100% rewards switch between reward files 0 and 1.
	/// </summary>
	public bool getAccuracyReward;

	public bool got100Percent;

	/// <summary>
	/// Builds the inbox from the main-track file of the current level and copies the upgradeable
	/// bed and scanner values from CoreValues.
	/// </summary>
	void Awake()
	{
		activeEmails = BuildInitialActiveEmailList();

		// Keeps this object, and so all progress, alive across scene loads.
		DontDestroyOnLoad(transform.gameObject);
		// Makes the first AddNewEmailToActiveList call take the new-level branch, unless level is
		// 100.
		previousLevel = 100;

		bedMovementSpeed = CoreValues.ValueManager.GetBedSpeed;
		scannerSpeed = CoreValues.ValueManager.GetScannerSpeed;
		scannerNoise = CoreValues.ValueManager.GetScannerNoise;
		scanRate = CoreValues.ValueManager.GetScanRate;

		specialObjectivesCounter = 0;

		scanNoiseCopy = scannerNoise;
    }

    public void PatientsSeen()
    {
		totalPatientsSeen++;
		dailyPatientsSeen++;
    }

	public void StoreCurrentPatientConditions(List<string> conditions)
	{
		// Stores a reference, not a copy; CorrectDiagnosis compares the entries against this list.
		patientConditions = conditions;
	}

	public void ClearPatientConditions()
	{
		patientConditions.Clear();
		Debug.Log("cleared patient conditions");
	}

	//agent koschei patient stuff

    public void ActivateCatchPatientCheat()
    {
		catchCheatActive = true;
    }

    //email stuff

	public void LoadEmails()
	{
		// Passes the field by ref; the method edits and returns that same list.
		AddNewEmailToActiveList(ref activeEmails);
	}

	//accuracy stuff

	//offhand usage: for comparison, input = conditionEnteredInConsole, completeList = patientConditions

    public void CorrectDiagnosis(List<string> conditionsEnteredInConsole, string patientGender, bool discharged)
    {
		// Roll from 0 to 1, compared with the patient-chat chance to decide whether a wrong answer
		// is let through.
		float randomChanceOfAnswerCheatBeingCaught = Random.Range(0f, 1f);

		// Count before this diagnosis, used below to tell whether this patient was counted
		// correct.
		float dailyCorrectDiagnosesCopy = correctDiagnoses;

		List<string> entriesCopy = new List<string>();

        for (int i = 0; i < conditionsEnteredInConsole.Count; i++)
        {
			entriesCopy.Add(conditionsEnteredInConsole[i]);
        }

        // True means the mistake goes unnoticed and is scored as correct. With patientChatPassed
        // false the chance is 0, which is never greater than the roll, so this is false.
        bool answerCheatCaught = ChanceOfPatientBeingCaughtBeforeComplaint() > randomChanceOfAnswerCheatBeingCaught;
		
		// Entering nothing for a patient with no conditions is correct; the catch cheat also
		// scores as correct and is used up here.
		if ((entriesCopy.Count == 0 && patientConditions.Count == 0) || catchCheatActive)
		{
			correctDiagnoses++;
			catchCheatActive = false;
		}
		else if (entriesCopy.Count < patientConditions.Count)
        {
			// Fewer entries than conditions: shows the warning box with false as its first flag
			// and stores the patient for a later fail email.
			if (!answerCheatCaught)
			{
				GameObject.Find("Main Camera").GetComponent<WarningBox>().ActivateWarningBox(false, entriesCopy, patientConditions, discharged);		

				StoreFailedPatients(patientGender);
			}
			
			else
			{
				correctDiagnoses++;
			}
		}

		//if they put more conditions
        
		else if (entriesCopy.Count > patientConditions.Count)
		{
			// More entries than conditions is the only case that passes true to
			// ActivateWarningBox.
			if (!answerCheatCaught)
			{
				GameObject.Find("Main Camera").GetComponent<WarningBox>().ActivateWarningBox(true, entriesCopy, patientConditions, discharged);

				StoreFailedPatients(patientGender);
			}

			else
			{
				correctDiagnoses++;
			}

		}
		
		//if amount of conditions was correct
		
		else if (entriesCopy.Count == patientConditions.Count)
		{
			// Counts the conditions whose lowercase form appears among the entries. Example:
			// conditions Flu and Fever with entries flu and cold give 1 of 2, a wrong diagnosis.
			int matchingEntriesCounter = 0;
			
			for (int i = 0; i < patientConditions.Count; i++)
			{
				if (entriesCopy.Contains(patientConditions[i].ToLower()))
				{
					matchingEntriesCounter++;
				}
			}
			
			if (matchingEntriesCounter == patientConditions.Count)
			{
				correctDiagnoses++;
			}

			else
               
            {
				if (!answerCheatCaught)
				{
					GameObject.Find("Main Camera").GetComponent<WarningBox>().ActivateWarningBox(false, entriesCopy, patientConditions, discharged);

					StoreFailedPatients(patientGender);
				}

				else
				{
					correctDiagnoses++;
				}
            }
		}

		if (onChoicePatientNow)
		{
			// Counted as right only if correctDiagnoses rose above the earlier copy.
			choicePatientRight = correctDiagnoses > dailyCorrectDiagnosesCopy;
			onChoicePatientNow = false;
			choicePatientSeen = true;
		}

		Accuracy();
		// A passed chat covers only one patient.
		patientChatPassed = false;
    }

    float ChanceOfPatientBeingCaughtBeforeComplaint()
    {
		if (patientChatPassed)
		{
			// Chance that a wrong answer is let through after a passed patient chat.
			return CoreValues.ValueManager.get_patientChatChanceNotComplain;
		}

		else return 0f;
    }

	public void Accuracy()
	{
		// Example: 3 correct of 4 seen gives 75. With no patients seen, floating-point division
		// gives NaN or infinity rather than an error.
		dailyAccuracy = ((double)correctDiagnoses / dailyPatientsSeen) * 100;
		totalAccuracy = ((double)correctDiagnoses / totalPatientsSeen) * 100;

		progressToNextLevel = ProgressToNextLevel();

        // The cast truncates, so 99.9 becomes 99 and does not count as 100%.
        if ((int)dailyAccuracy == 100)
        {
			got100Percent = true;
        }
	}

	/// <summary>
	/// Resets per-day counters, flags and temporary answered bodies; totals, level and inbox are
	/// kept.
	/// </summary>
	public void endOfDayReset()
	{
		dailyPatientsSeen = 0;
        dailyAccuracy = 0;
        correctDiagnoses = 0;
        progressToNextLevel = false;
		passedLevel = false;
		emailsReady = false;
		patientsToAdd = 0;
		newAccuracy = 0;
		scanNoiseCopy = scannerNoise;
		tempAnsweredEmailBodies.Clear();
	}

	public List<Email> BuildInitialActiveEmailList()
	{
		// Reads Level Emails/<level>; an absent file yields an empty inbox.
		List<string> emails = GetNewEmails(level, "Level Emails");

		List<Email> initialActiveEmails = new List<Email>();
		
		for (int i = 0; i < emails.Count; i++)
		{
			initialActiveEmails.Add(new Email(emails[i]));
		}

		emailDifference = initialActiveEmails.Count;
		return initialActiveEmails;
	}
	
	//Gets emails out of text files in Level Emails and FailedEmails folders

	List<string> GetNewEmails(int index, string folder)
	{
		List<string> newEmails = new List<string>();
		
		// Path is the folder plus the index, for example Level Emails/5, loaded as a TextAsset
		// from Resources.
		TextAsset emailFile = Resources.Load(folder + "/" + index.ToString()) as TextAsset;
		
		if (emailFile)
		{
			return TextFiles.TextManager.ExtractTextFromFile(emailFile);			
		}

        else
        {
			// A missing file gives an empty list rather than null, so the callers' Count checks
			// and AddRange work unchanged.
			return newEmails;
        }
	
	}

	//CHOICE TRACK EMAILS

	List<string> GetChoiceTrackEmails()
	{
		// Collects route emails for the level from subfolders chosen by the side flags, reading
		// each folder at most once, in the order hacker, king, Teo, leave.
		List<string> returnChoiceEmails = new List<string>();
		List<string> newEmails;
		
		//hacker or not-hacker route emails

        string folder = sideWithHacker ? "Level Emails/hacker" : "Level Emails/!hacker";

		// Always read, from hacker or !hacker depending on sideWithHacker.
		newEmails = GetNewEmails(level, folder);

		if (newEmails.Count != 0)
		{
			returnChoiceEmails.AddRange(newEmails);
		}

		//if player hasn't chosen hacker route they can still receive king and teo developments if they switch to their sides
		
		if (level > CoreValues.ValueManager.GetLevelWhenKingChoiceOffered)
		{
			// King news only reaches players not on the hacker side.
			if (!sideWithHacker)
				{
				folder = sideWithKing ? "Level Emails/king" : "Level Emails/!king";
				newEmails = GetNewEmails(level, folder);
					if (newEmails.Count != 0)
					{
						returnChoiceEmails.AddRange(newEmails);
					}
				}
			
				// Nested in the king check, so Teo emails need the level to be past both the king
				// and Teo offer levels.
				if (level > CoreValues.ValueManager.GetLevelTeoChoiceOffered)
				{
					if (!initialChoiceWasSave && !sideWithHacker && !sideWithKing)
						{
						folder = sideWithTeo ? "Level Emails/teo" : "Level Emails/!teo";
						newEmails = GetNewEmails(level, folder);
				
						if (newEmails.Count != 0)
						    {
							returnChoiceEmails.AddRange(newEmails);
						    }
					}
				}
		}

		//Leave warnings come only if the player hasn't taken a route as yet
		
		if (level >= CoreValues.ValueManager.GetLevelWhenLeaveEmailsStart)
		{
			// Leave warnings stop once any route or the initial save choice is taken.
			if (!initialChoiceWasSave && !sideWithHacker && !sideWithKing)
				{
				newEmails = GetNewEmails(level, "Level Emails/leave");
				if (newEmails.Count != 0)
				{
					returnChoiceEmails.AddRange(newEmails);
				}
				}
		}
		
		return returnChoiceEmails;
	}

	/// <summary>
	/// Alternates two reward files by getAccuracyReward: false reads file 0 and sets the flag true;
	/// true reads file 1, builds the email with the extra 0 argument and sets it false.
	/// </summary>
	private List<Email> Get100PercentRewardEmails()
	{
		List<string> RewardEmails;

		List<Email> email = new List<Email>();

		Debug.Log("reward emails & " + getAccuracyReward);

		string folder = "Level Emails/reward";
		
		if (getAccuracyReward)
			{
				RewardEmails = GetNewEmails(1, folder);
				getAccuracyReward = false;
				email.Add(new Email(RewardEmails[0], 0));
			}

		else
			{
				RewardEmails = GetNewEmails(0, folder);
				getAccuracyReward = true;
				email.Add(new Email(RewardEmails[0]));
			}

		return email;
	}


	//MAIN METHOD: decides which emails to send up based on level and other factors

	public List<Email> AddNewEmailToActiveList(ref List<Email> activeEmails)
	{
		// Only a pass advances the level; after a fail, level still equals previousLevel and
		// control goes to the fail branch.
		if (passedLevel)
		{
			level++;
		}
		
		//if it's demo date, go to demo end scene

		if (level == endDemoLevel)
		{
			// Requests the DemoEnd scene; the rest of the method still runs in this call.
			Application.LoadLevel("DemoEnd");
		}

        //-------------IF A NEW LEVEL HAS STARTED------------//
		
		if (level != previousLevel)
		{
			//removes cheat words when needed
			RemoveOneUseCheatWords(cheatWordsToRemoveIfLevelPassed);

			//sends fail level emails about patients player has mistreated

            if (failedPatients.Count > 0
				&& level >= CoreValues.ValueManager.GetLevelPatientFailEmailsSet
                && level < CoreValues.ValueManager.GetLevelWhenPrisonersAppear)
            {
				// Fires when the roll exceeds 1 minus the configured chance. Example: a chance of
				// 0.3 sends an email when the roll is above 0.7.
				float randomChance = Random.Range(0f, 1f);
				
				if (randomChance > (1f - CoreValues.ValueManager.Get_chanceOfPatientFailEmail))
				{
					List<Email> failEmail = new List<Email>();
					// Sends about one stored patient, chosen at random and removed from
					// failedPatients.
					failEmail.Add(SendPatientFailEmail());
					AddEmailsAndReorder(failEmail, activeEmails);
				}
            }

			//-----SPECIAL HACKER STUFF------

			//adds the first special hacker email on the first special hacker level

			if (level == CoreValues.ValueManager.GET_LEVELSWITHSPECIALHACKEREMAILSTOADD[0])
			{				
				// Queued in choiceEmailsToAdd rather than added directly; the flush below delivers
				// it.
				AddOtherSpecialEmails(0, CoreValues.ValueManager.GET_HACKER);
			}

			//adds stuff for other levels if player chooses hacker

			if (System.Linq.Enumerable.Contains(CoreValues.ValueManager.GET_LEVELSWITHSPECIALHACKEREMAILSTOADD, level) && sideWithHacker)
			{
				// Queues the hacker email whose position in the level array matches this level.
				for (int i = 0; i < CoreValues.ValueManager.GET_LEVELSWITHSPECIALHACKEREMAILSTOADD.Length; i++)
				{
					if (CoreValues.ValueManager.GET_LEVELSWITHSPECIALHACKEREMAILSTOADD[i] == level)
					{						
						AddOtherSpecialEmails(i, CoreValues.ValueManager.GET_HACKER);
					}
				}
			}
			
			//adds emails based on hacker, king, teo or leave choices
			AddEmailsAndReorder(choiceEmailsToAdd, activeEmails);

            // The colleague reward needs the friendship counter to reach the target by the reward
            // level.
            if (level == CoreValues.ValueManager.GetFriendRewardLevel)
            {
				if (friendShipCounter >= CoreValues.ValueManager.Get_friendTarget)
				{
					AddEmailsAndReorder(AddFinalColleagueRewardEmail(), activeEmails);
					friendShipEndingUnlocked = true;
				}
            }

            // Results for the previous day's choice patient. Right: file 1 when its cheat word
            // index is 0, else file 2, then file 4 for the ignored patient's gender, plus a
            // friendship point. Wrong: file 0 for the kept patient's gender.
            if (choicePatientSeen)
            {
                if (choicePatientRight)
                {
					if (choicePatientDetails[0][choicePatientDetails[0].Count - 1] == "0")
					{
						AddEmailsAndReorder(AddPatientChoiceEmails(1, "none"), activeEmails);
					}

                    else
                    {
						AddEmailsAndReorder(AddPatientChoiceEmails(2, "none"), activeEmails);
                    }

					AddEmailsAndReorder(AddPatientChoiceEmails(4, ignoredChoicePatientGender), activeEmails);

					IncreaseFriendShipCounter();
                }

                else
                {
					AddEmailsAndReorder(AddPatientChoiceEmails(0, choicePatientDetails[0][1]), activeEmails);
                }
            }
			
			//------EVERYTHING ELSE------//

			//adds main track emails
			List<string> newEmails = GetNewEmails(level, "Level Emails");

            // After level 6, a day at 100% daily accuracy earns a reward email, and the flag is
            // cleared once it is added.
            if (got100Percent && level > 6)
            {
				AddEmailsAndReorder(Get100PercentRewardEmails(), activeEmails);
				got100Percent = false;
	        }

			//if choice track offered:

			if (level > CoreValues.ValueManager.GetLevelWhenHackerChoiceOffered)
			{
				// Route emails are appended after the main-track emails, so they keep that order
				// at the front of the inbox.
				newEmails.AddRange(GetChoiceTrackEmails());
			}

			//converts array of strings to array of email objects

			AddEmailsAndReorder(ConvertStringToEmails(newEmails), activeEmails);

            // A special objective chosen earlier gets its pass or fail email, picked by
            // specialObjectivesCounter from the earlier objective level.
            if (specialObjectivesLevelChosen)
            {
				AddEmailsAndReorder(AddSpecialObjectivePassFailEmails(), activeEmails);
				specialObjectivesLevelChosen = false;
                IncreaseFriendShipCounter();
            }

			// Objective emails go only to players not on the hacker side; this also updates
			// specialObjectivesCounter.
			if (System.Linq.Enumerable.Contains(CoreValues.ValueManager.GET_LEVELSWITHSPECIALOBJECTIVES, level) && !sideWithHacker)
			{				
		        AddEmailsAndReorder(AddSpecialObjectiveEmails(), activeEmails);		
			}

            // Using a choice cheat word costs a friendship point and sends file 5 of the patient
            // choice emails.
            if (usedChoiceCheatWord)
            {
				AddEmailsAndReorder(AddPatientChoiceEmails(5, "none"), activeEmails);
				ReduceFriendCounter();
				usedChoiceCheatWord = false;
            }

			// Choice patient data is cleared only after the result emails above have read it.
			clearChoicePatientStuff();

			// Introduces a new patient choice; it is added last, so it ends up first in the inbox.
			if (System.Linq.Enumerable.Contains(CoreValues.ValueManager.GET_LEVELSWITHPATIENTCHOICE, level) 
			&& !levelSelect && !sideWithHacker)
			{
				AddEmailsAndReorder(AddPatientChoiceEmails(3, "none"), activeEmails);
			}

			// Marks this level as handled, so a repeat call without a pass goes to the fail
			// branch.
			previousLevel = level;

			choiceEmailsToAdd.Clear();

			skipHackerLevel = false;
			emailsReady = true;

			return activeEmails;
		}

        //--------FAIL SITUATIONS-------//
		
		else
		{
            // clears the auto-remove cheat list
			ClearTempCheatWordsList();

            //set file folder and index for next level
            var failIndex = GetFailIndex();
            // GetFailIndex returns the fail folder number first and a fixed email index second.
            var failedFolder = failIndex[0];
			var failedIndex = failIndex[1];

			// Reads Fail Emails/<folder>; the folder is 0 unless a level 22 or 24 route case
			// applies.
			List<string> failEmails = GetNewEmails(failedFolder, "Fail Emails");

			//special objective emails

			if (System.Linq.Enumerable.Contains(CoreValues.ValueManager.GET_LEVELSWITHSPECIALOBJECTIVES, level) && !sideWithHacker)
			{
				// Objective emails are sent again on a repeated level, and a pending objective
				// choice is dropped without its pass or fail email.
				AddEmailsAndReorder(AddSpecialObjectiveEmails(), activeEmails);

                if (specialObjectivesLevelChosen)
                {
					specialObjectivesLevelChosen = false;
                }
			}

			// Unlike the new-level branch, choice patient results are discarded without sending
			// emails.
			clearChoicePatientStuff();

			// Unlike the new-level branch, there is no levelSelect or hacker check here.
			if (System.Linq.Enumerable.Contains(CoreValues.ValueManager.GET_LEVELSWITHPATIENTCHOICE, level))
			{
				AddEmailsAndReorder(AddPatientChoiceEmails(3, "none"), activeEmails);
			}

			// Route-specific fail emails use the fixed index from GetFailIndex. Because && binds
			// before ||, level 24 always qualifies.
			if (level == 22 && (sideWithHacker || sideWithKing) || level == 24)
			{
				failedIndex = failIndex[1];
			}

			else
			{
				// Random pick that avoids repeating the last one by stepping to the next index.
				// Example: with 3 emails and a previous pick of 2, a roll of 2 gives (2+1)%3 = 0.
				failedIndex = Random.Range(0, failEmails.Count);
			      if (failedIndex == previousFailEmailIndex)
			      {
				     failedIndex = (failedIndex + 1) % failEmails.Count;
			      }
                previousFailEmailIndex = failedIndex;
			}

			List<string> fails = new List<string>();
			fails.Add(failEmails[failedIndex]);

			AddEmailsAndReorder(ConvertStringToEmails(fails), activeEmails);

			emailsReady = true;

			return activeEmails;
		}
	}

    /// <summary>
    /// Maps level and side to [folder, index]. Level 24 gives folder 24, with index 0 for Teo, 1
    /// hacker, 2 king and 3 none, checked in that order. Level 22 gives folder 22, with 0 for
    /// hacker and 1 for king. Anything else gives [0, 0].
    /// </summary>
    private List<int> GetFailIndex()
    {
	    List<int> failIndices = new List<int>();

	    if (level == 24 && sideWithTeo)
	{
		failIndices.Add(24);
		failIndices.Add(0);
		return failIndices;
	}

	if (level == 24 && sideWithHacker)
	{
		failIndices.Add(24);
		failIndices.Add(1);
		return failIndices;
	}
	
	if (level == 24 && sideWithKing)
	{
		failIndices.Add(24);
		failIndices.Add(2);
		return failIndices;
	}

	if (level == 24)
	{
		failIndices.Add(24);
		failIndices.Add(3);
		return failIndices;
	}
	
	if (level == 22 && sideWithHacker)
	{
		failIndices.Add(22);
		failIndices.Add(0);
		return failIndices;
	}
	
	if (level == 22 && sideWithKing)
	{
		failIndices.Add(22);
		failIndices.Add(1);
		return failIndices;
	}
	
	failIndices.Add(0);
	failIndices.Add(0);

	return failIndices;
    }
	
	//adds the new key choice emails to the list

    private void AddEmailsAndReorder(List<Email> toAdd, List<Email> activeEmails)
	{
		// Inserts toAdd at the front of activeEmails while keeping toAdd's order, by inserting
		// from last to first, each at index 0. Example: [A, B] with [X, Y] becomes [Y, A, B], then
		// [X, Y, A, B].
		for (int i = 0; i < toAdd.Count; i++)
		{
			//add one new email to list
			activeEmails.Add(toAdd[toAdd.Count - (i + 1)]);
			
			//push all emails one index up
			for (int j = activeEmails.Count - 2; j >= 0; j--)
			{
				// Shifts right by one; the appended tail slot is overwritten, so the list grows by
				// exactly one.
				activeEmails[j + 1] = activeEmails[j];
			}
			
			//first email is now a choice email
			activeEmails[0] = toAdd[toAdd.Count - (i + 1)];
		}
	}
	
	//Converts list of strings into a list of Email stuff

	List<Email> ConvertStringToEmails(List<string> stringList)
	{
		// Builds one Email per string with the single-argument constructor, in order.
		List<Email> emails = new List<Email>();
		
		foreach (string entry in stringList)
		{
			Email newEmail = new Email(entry);
			emails.Add(newEmail);
		}

		return emails;
	}

	/// <summary>
	/// Queues a choice email from Choice Emails file 1 by position, delivered on the next new
	/// level; some positions also add a friendship point.
	/// </summary>
	public void AddChoiceEmails(int index)
	{
		if (System.Linq.Enumerable.Contains(CoreValues.ValueManager.GET_CHOICEEMAILINDEXSTHATINCREASEFRIENDCOUNTER, index))
			{
				IncreaseFriendShipCounter();
			}

		List<string> choiceEmails = GetNewEmails(1, "Choice Emails");
		string choiceEmail = choiceEmails[index];
		choiceEmailsToAdd.Add(new Email(choiceEmail, 0));
	}
	
	/// <summary>
	/// Queues the first email of Choice Emails file 0 for the next new level.
	/// </summary>
	public void AddChoiceEmails2(int index)
	{
		List<string> choiceEmails = GetNewEmails(0, "Choice Emails");
		choiceEmailsToAdd.Add(new Email(choiceEmails[0]));
	}

	//GROUND CONTROL EMAILED TO INTRODUCE PATIENT CHOICE

	List<Email> AddPatientChoiceEmails(int index, string gender)
	{
		string folder;

		// Any gender other than "none" or "male" selects the female folder.
		if (gender != "none")
		{
			folder = gender == "male" ? "Patient Choice Emails/male" : "Patient Choice Emails/female";
		}

		else
		{
			folder = "Patient Choice Emails";
		}

		List<Email> email = new List<Email>();

		List<string> patientChoiceEmails = GetNewEmails(index, folder);

		// File index 3 picks by level; other files pick at random.
		int randomEmailIndex = 0;

		//prevents repeat emails

		if (index == 3)
		{
			//enters only if level with patient choice
			//is same as level in level with choice emails diff by 1

			for (int i = 0; i < CoreValues.ValueManager.GET_LEVELSWITHPATIENTCHOICE.Length; i++)
			{
				// Uses the position of the previous level in the patient-choice level array.
				// Example: levels {5, 9} and level 10 give position 1; with no match it stays 0.
				if (level - 1 == CoreValues.ValueManager.GET_LEVELSWITHPATIENTCHOICE[i])
				{
					randomEmailIndex = i;
				}
			}
		}

		else
		{
			randomEmailIndex = Random.Range(0, patientChoiceEmails.Count);
		}

		// File 2 emails use the two-argument Email constructor.
		if (index == 2)
		{
			email.Add(new Email(patientChoiceEmails[randomEmailIndex], 0));
		}
		
		else
        {
			email.Add(new Email(patientChoiceEmails[randomEmailIndex]));
		}
		
		return email;
	}

	
	/// <summary>
	/// Queues the email at index from Choice Emails file 99 when the allegiance equals the hacker
	/// constant; other allegiances add nothing.
	/// </summary>
	void AddOtherSpecialEmails(int index, string allegiance)
	{
		//if chose hacker, add bunch of hacker emails

		if (allegiance == CoreValues.ValueManager.GET_HACKER)
		{
			List<string> choiceEmails = GetNewEmails(99, "Choice Emails");
			string choiceEmail = choiceEmails[index];
			choiceEmailsToAdd.Add(new Email(choiceEmail, 0));			
		}
	}

	//SPECIAL OBJECTIVES STUFF

	public void RemovePriorityEmails()
	{
		// Removes every email flagged as priority.
		activeEmails.RemoveAll(x => x.priority == true);
	}

	/// <summary>
	/// Clears the new flag on the first still-new email with the same body and returns true, or
	/// returns false when none matches; identical bodies count as the same email.
	/// </summary>
	public bool MarkAsRead(Email email)
	{
		foreach (Email activeEmail in activeEmails)
		{
			if (activeEmail.body == email.body && activeEmail.newEmail)
			{
				activeEmail.newEmail = false;
				return true;
			}
		}

		return false;
	}

    //Get Set Level Date

	public bool ProgressToNextLevel()
	{
		// True once the day's patient count exactly equals target 0.
		List<int> objectives = currentObjectives;
		
		if (objectives[0] == dailyPatientsSeen)
		{
			return true;	
		}

		else
		{
			return false;
		}
	}

	/// <summary>
	/// Sets passedLevel from currentObjectives, then builds the next inbox; an empty objectives
	/// list leaves passedLevel unchanged.
	/// </summary>
	public void PrepareEmailsForNextLevel()
	{
		List<int> objectives = currentObjectives;

		//text: only need to see patients
		if (objectives.Count == 1)
		{
			// Exact match, so seeing more patients than the target also fails.
			if (objectives[0] == dailyPatientsSeen)
			{
				passedLevel = true;
			}

			else
			{
				passedLevel = false;
			}
		}

		//text: need to see specified patients and reach accuracy
		else if (objectives.Count > 1)
		{
            // Normal levels need the patient target and an accuracy of at least the target.
            if (!System.Linq.Enumerable.Contains(CoreValues.ValueManager.GET_LEVELSWITHACCURACYAT0, level))
            {
                if (objectives[0] == dailyPatientsSeen && objectives[1] <= dailyAccuracy)
                {
                    passedLevel = true;
                }

                else
                {
                    passedLevel = false;
                }
            }

            else if (sideWithTeo)
            {
                // On zero-accuracy levels a Teo-side player must hit the accuracy target exactly.
                if (objectives[0] == dailyPatientsSeen && objectives[1] == dailyAccuracy)
                {
                    passedLevel = true;
                }

                else
                {
                    passedLevel = false;
                }
            }

            else if (!sideWithTeo && !sideWithKing && !sideWithHacker)
            {
				// With no side chosen, zero-accuracy levels always pass.
				passedLevel = true;
            }

            else
            {
                if (objectives[0] == dailyPatientsSeen && objectives[1] <= dailyAccuracy)
                {
                    passedLevel = true;
                }

                else
                {
                    passedLevel = false;
                }
            }
		}

        // Emails are built below the second-to-last level, or when that level is failed. Passing
        // it, or any later call, just increments level with no emails. Example: with a last level
        // of 25, passing 24 sets level to 25 directly.
        if (level < CoreValues.ValueManager.GetLastLevel - 1
			|| (level == CoreValues.ValueManager.GetLastLevel - 1 && !passedLevel))
		{
			AddNewEmailToActiveList(ref activeEmails);
		}

		else
		{
			level++;
		}
	}

	public void AddEmailBodyToAnsweredList(string emailBody, bool priorityOrNot)
    {
		// Priority bodies go to the temporary list that endOfDayReset empties.
		if (!priorityOrNot)
		{
			answeredEmailBodies.Add(emailBody);
		}

		else
		{
			tempAnsweredEmailBodies.Add(emailBody);
		}
    }
	
	//oneUseCheatWord GRANTED - ADD IT
	
	public void AddOneUseCheatWord(string word, bool choicePatient)
	{
		// Choice patient words are also tracked separately, and RemoveOneUseCheatWords removes
		// them from both lists.
		oneUseCheatWords.Add(word);
		
		if (choicePatient)
		{
			choiceCheatWords.Add(word);
		}
	}
	
	public void UnlockCheatWord(string word)
	{
		unlockedCheatWords.Add(word);
	}

	/// <summary>
	/// Flag read on the next new level to send a pass or fail email and add a friendship point.
	/// </summary>
	public void ProcessSpecialObjectives()
	{
		specialObjectivesLevelChosen = true;
	}

	/// <summary>
	/// Sets specialObjectivesCounter to the position of level in the objectives level array,
	/// leaving it unchanged when level is absent.
	/// </summary>
	void SetSpecialObjectivesIndex()
	{
		for (int i = 0; i < CoreValues.ValueManager.GET_LEVELSWITHSPECIALOBJECTIVES.Length; i++)
		{
			if (CoreValues.ValueManager.GET_LEVELSWITHSPECIALOBJECTIVES[i] == level)
			{
				specialObjectivesCounter = i;
			}
		}
	}

	/// <summary>
	/// Uses the counter set when the objective email was sent, since this runs on a later level.
	/// </summary>
	List<Email> AddSpecialObjectivePassFailEmails()
	{
		List<Email> email = new List<Email>();	

		List<string> SpecialObjectivesEmail = GetNewEmails(1, "Special Objectives Emails");
		email.Add(new Email(SpecialObjectivesEmail[specialObjectivesCounter], 0));
		
		return email;
	}

    /// <summary>
    /// The reward is the last entry of Special Objectives Emails file 1.
    /// </summary>
    private List<Email> AddFinalColleagueRewardEmail()
    {
		List<Email> email = new List<Email>();

		List<string> SpecialObjectivesEmail = GetNewEmails(1, "Special Objectives Emails");
		email.Add(new Email(SpecialObjectivesEmail[SpecialObjectivesEmail.Count -1], 0));

		return email;
    }

	/// <summary>
	/// Objective emails come from file 20, indexed by the level's position in the objectives array.
	/// </summary>
	List<Email> AddSpecialObjectiveEmails()
	{
		SetSpecialObjectivesIndex();

		List<Email> email = new List<Email>();

		List<string> SpecialObjectivesEmail = GetNewEmails(20, "Special Objectives Emails");
		email.Add(new Email(SpecialObjectivesEmail[specialObjectivesCounter]));
		
		return email;
	}

	//EMAIL FOR FAIL TRACK

	void StoreFailedPatients(string gender)
    {
		// The name comes from the PatientHistory object's current first name, so this must run
		// while the failed patient is still loaded.
		string patientName = GameObject.Find("PatientHistory").GetComponent<PatientHistoryController>().firstName;

		List<string> nameAndGender = new List<string>();

		nameAndGender.Add(patientName);
		nameAndGender.Add(gender);

		failedPatients.Add(nameAndGender);
	}

    /// <summary>
    /// Picks a random stored failed patient, reads a random email from file 1 for the male gender
    /// constant or file 0 otherwise, fills in the name keyword, and removes the patient so each is
    /// used once.
    /// </summary>
    private Email SendPatientFailEmail()
    {
		int index = Random.Range(0, failedPatients.Count);
		List<string> nameAndGender = failedPatients[index];
		Email mostRecentPatientFiredEmail;

		if (nameAndGender[1] == CoreValues.ValueManager.GET_MALEGENDER)
			{
				List<string> newEmails = GetNewEmails(1, "Patient Fail Emails");
				
				mostRecentPatientFiredEmail = new Email(newEmails[Random.Range(0, newEmails.Count)]);
				
			}

		else
		{
			List<string> newEmails = GetNewEmails(0, "Patient Fail Emails");
			
			mostRecentPatientFiredEmail = new Email(newEmails[Random.Range(0, newEmails.Count)]);
		}

		if(mostRecentPatientFiredEmail.body.Contains(CoreValues.ValueManager.Get_patientNameKeyword))
		{		
			mostRecentPatientFiredEmail.body = mostRecentPatientFiredEmail.body.Replace
			       (CoreValues.ValueManager.Get_patientNameKeyword, nameAndGender[0]);
		}

		failedPatients.RemoveAt(index);

		return mostRecentPatientFiredEmail;
    }

    //CHOICE STUFF
	
	public void ConfirmSideWithHacker()
	{
		sideWithHacker = true;
	}
	
	public void ConfirmSideKing()
	{
		sideWithKing = true;
	}
	
	public void ConfirmSideTeo()
	{
		sideWithTeo = true;
	}
	
	//only set targets up on first use, or trigger this one!
	public void setCurrentObjectives(List<int> objectives)
	{
		// Replaces the held list with the caller's list object itself.
		currentObjectives.Clear();
		currentObjectives = objectives;
	}

	//HACKERCHOICE: add patients!

	public void AddPatientsToObjectives(int numberToAdd)
	{
		// Adds to the day's extra patients and marks a special objective as chosen.
		patientsToAdd = patientsToAdd + numberToAdd;
		ProcessSpecialObjectives();
	}

    //HACKERCHOICE: set accuracy objective
    
	public void ChangeAccuracyObjective(int newAccuracyStat)
	{
		newAccuracy = newAccuracyStat;
		ProcessSpecialObjectives();
	}

	public void SetNewAccuracyModifier(int newValue, int newPatientsValue)
	{
		accuracyModifier = newValue;
		patientsModifier = newPatientsValue;
	}

	//UPGRADE

	//COMPUTER UPGRADES
	
	public void UpgradeBedSpeed()
	{
        // Each upgrade adds a fixed step from CoreValues, with no limit applied here.
        bedMovementSpeed += CoreValues.ValueManager.GetBedMovementChange;
	}
	
	public void UpgradeScannerSpeed()
	{
        scannerSpeed += CoreValues.ValueManager.GetScannerSpeedChange;
	}
	
	public void UpgradeScanNoise()
	{
        // Changes scannerNoise only; scanNoiseCopy picks it up at the next endOfDayReset.
        scannerNoise += CoreValues.ValueManager.GetScannerNoiseChange;
	}
	
	public void UpgradeScanRate()
	{
        scanRate += CoreValues.ValueManager.GetScanRateChange;
	}
	
	public void SkipNextHackLevel()
	{
		skipHackerLevel = true;
	}

	//PATIENT CHOICE STUFF

	public List<string> GeneratePatientForPatientChoice(int constructorIndex, int cheatWordIndex)
	{
		List<string> generatedDetails = new List<string>();

		Patient patient = new Patient(constructorIndex);

		// The detail list comes from the PatientHistory controller; the cheat word index is
		// appended as its last element, which AddNewEmailToActiveList reads later.
		generatedDetails = GameObject.Find("PatientHistory").GetComponent<PatientHistoryController>().GenerateChoicePatient(patient);

		generatedDetails.Add(cheatWordIndex.ToString());

		// Patients and details are added at the same positions, so the Remove methods can drop
		// matching pairs.
		choicePatients.Add(patient);
		choicePatientDetails.Add(generatedDetails);

		return generatedDetails;
	}

	/// <summary>
	/// Resets the choice patient lists and result flags; useChoicePatient and onChoicePatientNow
	/// are left as they are.
	/// </summary>
	void clearChoicePatientStuff()
	{
		choicePatients.Clear();
		choicePatientDetails.Clear();
		ignoredChoicePatientGender = "none";
		choicePatientRight = false;
		choicePatientSeen = false;
	}

	/// <summary>
	/// Records the dropped patient's gender for the later email and keeps the other, which becomes
	/// index 0; one extra patient makes up for the dropped one.
	/// </summary>
	public void RemoveFirstChoicePatient()
	{
		useChoicePatient = true;
		ignoredChoicePatientGender = choicePatientDetails[0][1];
		choicePatients.RemoveAt(0);
		choicePatientDetails.RemoveAt(0);
		patientsToAdd++;
	}
	
	/// <summary>
	/// The kept first patient stays at index 0, which AddNewEmailToActiveList reads.
	/// </summary>
	public void RemoveSecondChoicePatient()
	{
		useChoicePatient = true;
		ignoredChoicePatientGender = choicePatientDetails[1][1];
		choicePatients.RemoveAt(1);
		choicePatientDetails.RemoveAt(1);
		patientsToAdd++;
	}

    public void ReduceFriendCounter()
    {
		friendShipCounter--;
    }

    public void IncreaseFriendShipCounter()
    {
		friendShipCounter = friendShipCounter + 1;
    }

	public void LogChoicePatientCheatWordUse()
	{
		usedChoiceCheatWord = true;
	}

	/// <summary>
	/// Removes each word once from both one-use lists, then empties the pending list.
	/// </summary>
	void RemoveOneUseCheatWords(List<string> toRemove)
	{
		for (int i = 0; i < toRemove.Count; i++)
		{
			if (oneUseCheatWords.Contains(toRemove[i]))
			{
				oneUseCheatWords.Remove(toRemove[i]);
			}

			if (choiceCheatWords.Contains(toRemove[i]))
			{
				choiceCheatWords.Remove(toRemove[i]);
			}
		}

		ClearTempCheatWordsList();
	}

    void ClearTempCheatWordsList()
	{
		cheatWordsToRemoveIfLevelPassed.Clear();
	}

    /// <summary>
    /// True if the word was already spent this level.
    /// </summary>
    public bool CheckCheatWordsUsed(string cheatWord)
    {
        return cheatWordsToRemoveIfLevelPassed.Contains(cheatWord);
    }
}
