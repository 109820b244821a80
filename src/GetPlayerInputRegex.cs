/*
 * Turns each line the player types into a game action. The input is checked in order against cheat
 * words, then generic commands, then the current console page's commands (by number or by word
 * prefix), and, while patient chat is on, against the next expected chat phrase. Picked conditions
 * and treatments build up in thisPatientDiagnosis and turn yellow on screen. Discharge or
 * prescribe sends that list to PlayerStats for scoring, turns the items green again, clears the
 * list and moves the bed. Update reads displayConsolePages, which only CreateCommandLists assigns,
 * so CreateCommandLists has to run before either Update or searchPlayerInput uses it.
 */
using UnityEngine;
using System.Text.RegularExpressions;
using System.Collections.Generic;

public class GetPlayerInputRegex : MonoBehaviour
{
    public BedMovement bedMovement;
		public PatientChatManager patientChat;
		public CurrentPatient currentPatient;

    /// <summary>
    /// One list per console page, indexed by currentConsolePage and rebuilt by CreateCommandLists
    /// with the first raw entry of each page dropped.
    /// </summary>
    public List<List<string>> commands = new List<List<string>>();
    /// <summary>
    /// Tried on every page before the page commands; each entry is used both as a case-insensitive
    /// regex and as a prefix source for CheckSubstringMatches.
    /// </summary>
    public List<string> genericCommands = new List<string>();
    /// <summary>
    /// Start assigns PlayerStats' own list objects to these two fields, so both sides see the same
    /// lists.
    /// </summary>
    public List<string> oneUseCheatWords;
    public List<string> unlockedCheatWords;
    /// <summary>
    /// Lowercase names of the items selected for the current patient, in the order they were
    /// picked; "remove" pops the last one and duplicates are never added.
    /// </summary>
    public List<string> thisPatientDiagnosis = new List<string>();
    public AutoType patientChatAutotype;

    /// <summary>
    /// Typed text shorter than this never prefix-matches, so short input only matches through a
    /// regex, a page number or the exact "d"/"p" shortcuts.
    /// </summary>
    public int minCommandInput = 4;

    /// <summary>
    /// Reset on each search; the chat-phrase check is skipped if this input has just started the
    /// chat.
    /// </summary>
    private string commandToBeDone;
    private int currentConsolePage;
    private DisplayConsolePages displayConsolePages;
    private Dictionary<string, GameObject> consoleOptionObjects;
    private int lastConsolePage;
    private PlayerStats playerStats;
    private RegexOptions options = RegexOptions.IgnoreCase;
    private List<string> patientChatWords = new List<string>();
    /// <summary>
    /// Set by "chat" and cleared by "stop"; while true, page commands are recognised but not run.
    /// </summary>
    private bool patientChatActive;
	public Timer timer;
	public AudioClip success;
	public AudioClip nav;
	
    void Start ()
    {
        playerStats = GameObject.Find("Player Stats").GetComponent<PlayerStats>();
        oneUseCheatWords = playerStats.oneUseCheatWords;
        unlockedCheatWords = playerStats.unlockedCheatWords;

        // The chat start and stop commands exist only from the level at which patient chat is
        // unlocked.
        if (playerStats.level >= CoreValues.ValueManager.GetLevelPatientChatAppears)
        {
            genericCommands.Add(CoreValues.ValueManager.GET_STARTCHAT);
            genericCommands.Add(CoreValues.ValueManager.GET_STOPCHAT);
        }
    }

    void Update ()
    {
        // Copies the page index and item objects every frame, so searchPlayerInput and
        // displayNextMessage work with the values from the last frame.
        currentConsolePage = displayConsolePages.consolePage;
        consoleOptionObjects = displayConsolePages.consoleOptionObjects;
    }

    public void searchPlayerInput(string userInput)
    {
        string commandFromInput = userInput.ToLower();
        // userInput needs at least two characters, because index 1 is read; the first character is
        // always dropped, and a space after it is dropped too.
        if (commandFromInput[1] == ' ') commandFromInput = commandFromInput.Substring(2);
        else commandFromInput = commandFromInput.Substring(1); // e.g. if playerInput was " c a" then command is "ca" or "c"
        commandToBeDone = string.Empty;
        // A one-use word works only while PlayerStats has not marked it as used; afterwards it
        // falls through to the other checks.
        if (oneUseCheatWords != null && oneUseCheatWords.Contains(commandFromInput) && !playerStats.CheckCheatWordsUsed(commandFromInput))
        {
            InterpretCheatWord(commandFromInput);
            // Choice cheat words also lower the friend counter and are logged before being queued
            // for removal.
            if (playerStats.choiceCheatWords.Contains(commandFromInput))
            {
                RemoveChoicePatientCheatWord(commandFromInput);
                playerStats.ReduceFriendCounter();
								playerStats.LogChoicePatientCheatWordUse();
            }
            RemoveOneUseCheatWord(commandFromInput);
            return;
        }
        else if (unlockedCheatWords != null && unlockedCheatWords.Contains(commandFromInput))
        {
            InterpretCheatWord(commandFromInput);
            return;
        }
        else
        {
            List<string> thisConsoleCommands = new List<string>(); // see -var consolePageCommands -
            bool finished = false;

            // generic commands appear always regardless of console page (defined in Start)
            for (int i = 0; i <= genericCommands.Count - 1; i++)
            {
                // These shortcuts are tested inside the loop, so they take effect only when
                // genericCommands has at least one entry.
                if (commandFromInput == "d") { displayNextMessage("discharge"); finished = true; break; }
                if (commandFromInput == "p") { displayNextMessage("prescribe"); finished = true; break; }
								Regex regex = new Regex(genericCommands[i], options);
				                // Rejects any input that holds the prescribe word plus extra text,
				                // for example "prescribe hiv", so conditions have to be selected
				                // one at a time.
				                if(commandFromInput.Contains(CoreValues.ValueManager.GET_PRESCRIBE) && commandFromInput.Length > CoreValues.ValueManager.GET_PRESCRIBE.Length ){displayConsolePages.DisplayErrorMessage("select conditions separately then type prescribe",Color.red); finished = true; break;}
                // The regex matches the command pattern anywhere in the input;
                // CheckSubstringMatches also accepts a typed prefix of at least minCommandInput
                // characters.
                if (regex.IsMatch(commandFromInput) || CheckSubstringMatches(minCommandInput, genericCommands[i], commandFromInput))
                {
                    commandToBeDone = genericCommands[i];
                    displayNextMessage(commandToBeDone);
                    finished = true;
                    break;
                }
            }

            if (!finished)
            {
                // the actual commands that appear in the console
                thisConsoleCommands = commands[currentConsolePage];
                
                // find out if command is valid (if not display error messages)
                bool correctInput = false;
                // j is the number shown beside each item, starting at 1, so typing "3" selects
                // thisConsoleCommands[2].
                for (int i = 0; i <= thisConsoleCommands.Count - 1; i++)
                {
                    int j = i+1;
                    if ((string.Equals(thisConsoleCommands[i].ToLower(), CoreValues.ValueManager.GET_HIV) && commandFromInput == CoreValues.ValueManager.GET_HIV) || // hiv is the only item with number (same as page page number) 1 - hence the requirement for specific input
                        ((j.ToString() == commandFromInput) || // command given as number
                        CheckSubstringMatches(minCommandInput, thisConsoleCommands[i], commandFromInput))) // command written out as word
                    {
                        correctInput = true;
                    }
                    
                    // In chat mode the match is only recorded in correctInput, which the chat
                    // section below uses to show a warning.
                    if (correctInput && !patientChatActive)
                    {
                        commandToBeDone = thisConsoleCommands[i];
                        displayNextMessage(commandToBeDone);
                        break;
                    }
                    
                    // if at end of the list of commands for the page and still not found a valid command, display error message
                    else if (i == thisConsoleCommands.Count - 1 && !patientChatActive)
                    {
                        displayConsolePages.DisplayErrorMessage("Invalid Command!", Color.red);
                    }
                }

                // check for patient chat commands in the chat list
                if (patientChatActive && commandToBeDone != CoreValues.ValueManager.GET_STARTCHAT)
                {
                    Regex regex;
                    Regex regexChat;

                    // The regex is built from the front of patientChatWords, the phrase the player
                    // must enter next.
                    if(patientChatWords.Count > 0 )regex = new Regex(patientChatWords[0], options);
										else regex = new Regex(CoreValues.ValueManager.GET_STOPCHAT, options); // dummy regex to check stop command
										regexChat = new Regex(CoreValues.ValueManager.GET_STOPCHAT, options);
                    // Stopping the chat works even while the patient is still talking. The raw
                    // input is dispatched, so it reaches the "stop" case only when it is exactly
                    // "stop".
                    if (regexChat.IsMatch(commandFromInput)){ displayNextMessage(commandFromInput);}
                    else if (correctInput){displayConsolePages.DisplayErrorMessage("stop patient chat to use normal commands!", Color.red);} // if command is in normal list but chat is not finished
                    else if (!patientChatAutotype.finishedMessage)	{displayConsolePages.DisplayErrorMessage("patient still talking!", Color.red);}
					else if(patientChat.waitForNextCorrectPhrase){displayConsolePages.DisplayErrorMessage("patient still talking!", Color.red);}
					else if(patientChat.patientChatFinished){displayConsolePages.DisplayErrorMessage("Patient happy!", Color.yellow);}
                    else if (regex.IsMatch(commandFromInput) || CheckSubstringMatches(minCommandInput, patientChatWords[0], commandFromInput))
                    {
                        commandToBeDone = patientChatWords[0];
                        displayNextMessage(commandToBeDone);
                        finished = true;
                        // Removing the matched phrase makes the following phrase the one expected
                        // next.
                        patientChatWords.RemoveAt(0);
                    }
                    else if (CheckSubstringPatientChatWords(CoreValues.ValueManager.chatTypes, commandFromInput))
                    {
                        patientChat.displayWrongMessage();
                    }
                    else { displayConsolePages.DisplayErrorMessage("Invalid Command!", Color.red); }
               }
							}
					}
    }

    /// <summary>
    /// Compares prefixes of command of length min up to command.Length-1, each used as a regex,
    /// with the prefix of toCheck of the same length. With min 4, "disc" matches "discharge" at
    /// i=4, while "dis" fails the length check. A command no longer than min, such as "next" with
    /// min 4, never enters the loop and so never matches here.
    /// </summary>
    private bool CheckSubstringMatches(int min, string command, string toCheck)
    {
        if (toCheck.Length >= min)
        {
            for (int i = min; i < command.Length; i++)
            {
                // When i equals toCheck.Length the whole input is compared; once i is larger, no
                // longer prefix can match.
                if (i > toCheck.Length) { return false; }
                Regex regex = new Regex(command.Substring(0, i).ToLower(), options);
                if (regex.IsMatch(toCheck.Substring(0, i)))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// True if the input prefix-matches any chat type, whatever order the phrases are expected in.
    /// </summary>
    private bool CheckSubstringPatientChatWords(string[] chatWords, string toCheck)
    {
        for (int i = 0; i < chatWords.Length; i++)
        {
            if (CheckSubstringMatches(minCommandInput, chatWords[i], toCheck)) return true;
        }
        return false;
    }

    /// <summary>
    /// Dispatches on the lowercase text: named cases handle navigation, scoring, chat control and
    /// chat phrases, and any other text is treated as a console item to select.
    /// </summary>
    private void displayNextMessage(string matches)
    {
        string match = matches.ToLower();
        switch (match)
        {
            // Discharge clears thisPatientDiagnosis before scoring, so CorrectDiagnosis receives
            // an empty list; prescribe passes the current selections.
            case "discharge":
                ChangeConsoleItemBackToGreen();
                thisPatientDiagnosis.Clear();
                DischargeOrPrescribePatient(true);
                break;
            case "d":
                ChangeConsoleItemBackToGreen();
                thisPatientDiagnosis.Clear();
                DischargeOrPrescribePatient(true);
                break;
            case "next":
                // currentConsolePage is the copy from the last Update, compared with the last
                // index worked out in CreateCommandLists.
                if (currentConsolePage != lastConsolePage)
                {
                    displayConsolePages.consolePage++;
                    displayConsolePages.displayCurrentPage(displayConsolePages.consolePage);
					 PlayAudio(nav, 0.4f);
                }
                else displayConsolePages.DisplayErrorMessage("This is the last screen!", Color.red);
                break;
            case "back":
                // Page 0 is the initial page and has its own display call, so going back from page
                // 1 does not use displayCurrentPage.
                if (currentConsolePage == 1)
                {
                    displayConsolePages.consolePage = 0;
                    displayConsolePages.displayInitialPage();
					PlayAudio(nav, 0.4f);
                }
                else if (currentConsolePage > 1)
                {
                    displayConsolePages.consolePage--;
                    displayConsolePages.displayCurrentPage(displayConsolePages.consolePage);
					PlayAudio(nav, 0.4f);
                }
                else displayConsolePages.DisplayErrorMessage("This is the first screen!", Color.red);
                break;
            case "prescribe":
                DischargeOrPrescribePatient(false);
                break;
            case "p":
                DischargeOrPrescribePatient(false);
                break;
            case "remove":
                if (thisPatientDiagnosis.Count > 0)
                {
                    // Only the most recent selection can be undone, which turns its item green
                    // again.
                    string lastSelected = thisPatientDiagnosis[thisPatientDiagnosis.Count - 1];
                    GameObject changeGOColor;
                    if (consoleOptionObjects.TryGetValue(lastSelected, out changeGOColor))
                    {
                        changeGOColor.GetComponent<TextMesh>().color = Color.green;
                        string oldText = changeGOColor.GetComponent<TextMesh>().text;
                        changeGOColor.GetComponent<TextMesh>().text = oldText;
                    }
                    displayConsolePages.DisplayErrorMessage("item removed", Color.yellow);
                    thisPatientDiagnosis.RemoveAt(thisPatientDiagnosis.Count -1);
					PlayAudio(success, 0.6f);
                }
                else displayConsolePages.DisplayErrorMessage("Nothing selected", Color.red);
                break;
            case "chat":
            // Switches the console to the chat command list; page commands stay recognised but are
            // not run until "stop".
            displayConsolePages.displayChatConsoleCommands();
            patientChatActive = true;
			PlayAudio(nav, 0.3f);
            break;
            case "stop":
            displayConsolePages.displayNormalConsoleCommands();
            patientChatActive = false;
            patientChat.StopPatientChat();
			PlayAudio(nav, 0.3f);
            break;
            case "inquire":
            // Each chat type gets the same correct-message response; ordering is enforced earlier
            // by matching patientChatWords[0].
            patientChat.displayCorrectMessage();
            break;
            case "listen":
            patientChat.displayCorrectMessage();
            break;
            case "explain":
            patientChat.displayCorrectMessage();
            break;
            case "empathise":
            patientChat.displayCorrectMessage();
            break;
            default:
                GameObject changeGO;
                consoleOptionObjects.TryGetValue(match, out changeGO);
                // Stored in lowercase, which matches how ChangeConsoleItemBackToGreen and "remove"
                // look items up in consoleOptionObjects.
                if (!thisPatientDiagnosis.Contains(matches.ToLower())) thisPatientDiagnosis.Add(matches.ToLower());
                GenerateConsoleMessage(matches);
				PlayAudio(success, 1f);
                changeGO.GetComponent<TextMesh>().color = Color.yellow;
                break;
        }
    }

    /// <summary>
    /// Scores first, then moves the bed, resets the item colours and empties the selection, so
    /// every call ends with nothing selected.
    /// </summary>
    private void DischargeOrPrescribePatient(bool discharged)
    {
        playerStats.CorrectDiagnosis(thisPatientDiagnosis, currentPatient.currentPatient.gender, discharged);
        bedMovement.Movement();
        ChangeConsoleItemBackToGreen();
        thisPatientDiagnosis.Clear();
        if(playerStats.level >= CoreValues.ValueManager.GetLevelPatientChatAppears)
        {
            // A goodbye message is generated only at levels where patient chat exists.
            patientChat.GenerateGoodBye();
        }
    }

    private void ChangeConsoleItemBackToGreen()
    {
        foreach (string consoleItem in thisPatientDiagnosis)
        {
            GameObject greenIt;
            consoleOptionObjects.TryGetValue(consoleItem, out greenIt);
            // Items with no matching console object are skipped.
            if (greenIt) greenIt.GetComponent<TextMesh>().color = Color.green;
        }
    }

    /// <summary>
    /// Returns a new list that drops entry 0, so the raw page ["x","a","b"] becomes ["a","b"].
    /// </summary>
    private List<string> GetRightConsoleCommands(List<string> listFrom)
    {
        List<string> tempList = new List<string>();
        for (int i = 1; i < listFrom.Count; i++)
        {
            tempList.Add(listFrom[i]);
        }
        return tempList;
    }

    public void CreateCommandLists()
    {
        GameObject textObjects = GameObject.Find("Consolebounds");
        displayConsolePages = textObjects.GetComponent<DisplayConsolePages>();
        List<List<string>> rawConsolePageList = textObjects.GetComponent<CreateConsolePages>().consolePages;
        commands.Clear();
        // The last valid page index, so 4 raw pages give 3; the "next" case compares against it.
        lastConsolePage = rawConsolePageList.Count - 1;
        for (int i = 0; i < rawConsolePageList.Count; i++)
        {
            commands.Add(GetRightConsoleCommands(rawConsolePageList[i]));
        }
    }
    
    /// <summary>
    /// Copies the elements one by one, so RemoveAt on patientChatWords does not change the caller's
    /// list.
    /// </summary>
    public void CreateCopyOfPatientChatWords(List<string> chatWords)
    {
        if (patientChatWords.Count > 0) patientChatWords.Clear();
        for (int i = 0; i < chatWords.Count; i++)
        {
            patientChatWords.Add(chatWords[i]);
        }
    }

    /// <summary>
    /// Each effect is triggered by a substring test, so one word that holds several key strings
    /// fires all of them. The "anomaly processed" message is held back only when noise reduction is
    /// refused.
    /// </summary>
    private void InterpretCheatWord(string cheatWord)
    {
        bool displayAnomalyProcessed = true;
        // AddTime
        if (cheatWord.Contains(CoreValues.ValueManager.Get_extraTimeString)) AddTime();
        // ClearGraph
        if (cheatWord.Contains(CoreValues.ValueManager.Get_clearGraphString)) ClearGraph();
        // RemovePoint
        if (cheatWord.Contains(CoreValues.ValueManager.Get_removePointString)) ClearLastPoint();
        // ReduceNoise
        if (cheatWord.Contains(CoreValues.ValueManager.Get_reduceNoiseString)) displayAnomalyProcessed = ReduceScanNoise();
        // RemovePatient
        if (cheatWord.Contains(CoreValues.ValueManager.Get_removePatientString)) RemovePatient();
        // CatchPatient
        if (cheatWord.Contains(CoreValues.ValueManager.Get_catchPatientString)) CatchPatient();

        // display anomaly processed
        if (displayAnomalyProcessed)
        {
            displayConsolePages.DisplayErrorMessage("anomaly processed", Color.yellow);
			PlayAudio(success, 1f);
        }
    }

    private void AddTime()
    {
		timer.minutes += CoreValues.ValueManager.GET_ADDEDTIME;
    }

    private void ClearGraph()
    {
        currentPatient.ClearGraph();
    }

    private void ClearLastPoint()
    {
        currentPatient.ClearLastPoint();
    }

    private bool ReduceScanNoise()
    {
        // GetScannerNoiseChange is added only while scanNoiseCopy is at or above the minimum
        // limit; otherwise the player sees "limit reached!" and the method returns false.
        if (playerStats.scanNoiseCopy >= CoreValues.ValueManager.GetScannerNoiseLimitMin)
        {
            playerStats.scanNoiseCopy = playerStats.scanNoiseCopy + CoreValues.ValueManager.GetScannerNoiseChange;
			return true;
        }
        else
        {
            displayConsolePages.DisplayErrorMessage("limit reached!", Color.red);
			return false;
        }
    }

    /// <summary>
    /// Clears the selection and the patient's conditions, then uses the prescribe path, so the
    /// patient is scored with an empty list and moved on.
    /// </summary>
    private void RemovePatient()
    {
        thisPatientDiagnosis.Clear();
        playerStats.ClearPatientConditions();
        DischargeOrPrescribePatient(false);
    }

    private void CatchPatient()
    {
        playerStats.ActivateCatchPatientCheat();
    }

    /// <summary>
    /// Both methods only queue the word in cheatWordsToRemoveIfLevelPassed; neither removes it from
    /// any list here.
    /// </summary>
    private void RemoveOneUseCheatWord(string cheatWord)
    {
        playerStats.cheatWordsToRemoveIfLevelPassed.Add(cheatWord);
    }

    private void RemoveChoicePatientCheatWord(string cheatWord)
    {
        playerStats.cheatWordsToRemoveIfLevelPassed.Add(cheatWord);        
    }

    private void GenerateConsoleMessage(string match)
    {
        // && binds tighter than ||, so this reads as lifestyle advice, or osteoporosis on its own
        // level, or any level below 4. At level 2 every selection therefore shows "Condition
        // selected".
        if (match == CoreValues.ValueManager.GET_LIFESTYLE_ADVICE ||
            ( match == CoreValues.ValueManager.GET_OSTEOPOROSIS && playerStats.level == CoreValues.ValueManager.GetLevelOsteoAppears ||
              playerStats.level < 4))
						{
            displayConsolePages.DisplayErrorMessage("Condition selected", Color.yellow);
						}
        else if ( match == CoreValues.ValueManager.GET_OSTEOPOROSIS ||
                 match == CoreValues.ValueManager.GET_BREASTCANCER ||
                 match == CoreValues.ValueManager.GET_DIABETES ||
                 match == CoreValues.ValueManager.GET_HIV ||
                 match == CoreValues.ValueManager.GET_GU_CANCERS
					) displayConsolePages.DisplayErrorMessage("Condition selected-treatments on next page", Color.yellow);
        else displayConsolePages.DisplayErrorMessage("treatment selected", Color.yellow);
    }

	/// <summary>
	/// Pitch is set on the shared audio source before PlayOneShot, so it also affects how this clip
	/// sounds.
	/// </summary>
	private void PlayAudio(AudioClip clip, float pitch)
	{
		audio.pitch = pitch;
		audio.PlayOneShot(clip);
	}
}
