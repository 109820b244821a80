/*
 * Handles the player's typed reply to the email shown in NewEmailPreview. searchPlayerInput
 * lowercases the input and reads the preview's body, priority words and reward messages. It tests
 * the input against the two priority words, used as case-insensitive regular expressions. On a
 * match it records the body as answered in PlayerStats, appends the input and reward text to the
 * chat area, and applies the chosen effect through ProcessEmailsBasedOnChoiceIndex. An
 * already-answered body or unmatched input shows a timed error message with a sound.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using CoreValues;
using UnityEngine.UI;

public class NewEmailConsole : MonoBehaviour {

	public List<string> commands = new List<string> ();
	public Text errorMessageDisplay;
	private List<string> emailBodiesRepliedTo = new List<string>();
    public NewEmailPreview previewEmail;
	private PlayerStats playerStats;
    private string priorityWord;
    private string priorityWord2;
	private RegexOptions ignoreCase = RegexOptions.IgnoreCase;
	private Dictionary<string,GameObject> consoleOptionObjects;
	public float errorDelay;
	public Text chatArea;
	public AudioClip audioGood;
	public AudioClip audioBad;

	void Start () {
		emailBodiesRepliedTo.Clear ();
		playerStats = GameObject.Find ("Player Stats").GetComponent<PlayerStats> ();
	}

	void Update() {

	}

    public void searchPlayerInput(string userInput) {
		// NewEmailPreview sets prevEmailBody to the one-character "x" in Awake, so a length of 1
		// means no email has been previewed yet and the input is ignored.
		if (previewEmail.prevEmailBody.Length == 1) {
			return;
		}
		string input = userInput.ToLower ();
        priorityWord = previewEmail.priorityWord;
        priorityWord2 = previewEmail.priorityWord2;

        string prevEmailBody = previewEmail.prevEmailBody;
        bool priority = previewEmail.prevEmailPriority;
        // The priority words are regex patterns, not literal text: IsMatch finds them anywhere in
        // the input, so a word "yes" also matches "yes please".
        Regex rgx1 = new Regex(priorityWord, ignoreCase);
		Regex rgx2 = new Regex(priorityWord2, ignoreCase);

		// Word 1 is tested first and wins when both match. A match counts only if the body is in
		// neither answered list and the word is not "none".
		if (rgx1.IsMatch (input) && (!playerStats.answeredEmailBodies.Contains(prevEmailBody)) && (!playerStats.tempAnsweredEmailBodies.Contains(prevEmailBody)) && priorityWord != "none") {
			playerStats.AddEmailBodyToAnsweredList(prevEmailBody, priority);
			chatArea.text += "\n<color=lime>"+input+"</color>\n>"+previewEmail.priorityRewardMessage;
			ProcessEmailsBasedOnChoiceIndex (previewEmail.choiceIndex,1);
		}else if (rgx2.IsMatch (input) && (!playerStats.answeredEmailBodies.Contains (prevEmailBody)) && (!playerStats.tempAnsweredEmailBodies.Contains(prevEmailBody)) && priorityWord2 != "none") {
			playerStats.AddEmailBodyToAnsweredList(prevEmailBody, priority);
			chatArea.text += "\n<color=lime>"+input+"</color>\n>"+previewEmail.priorityRewardMessage2;
			ProcessEmailsBasedOnChoiceIndex (previewEmail.choiceIndex2,2);
		}else if(playerStats.answeredEmailBodies.Contains(prevEmailBody) || playerStats.tempAnsweredEmailBodies.Contains(prevEmailBody)){
			DisplayErrorMessage ("You've already replied to this!");
		}else if(priorityWord2 == "none"){
			chatArea.text += "\n<color=lime>"+input+"</color>\n>"+previewEmail.priorityRewardMessage2;
		}else {
			DisplayErrorMessage ("Invalid Command!");
		}
		
	}

	/// <summary>
	/// The index is compared with the ValueManager constants in order and the first equal one wins.
	/// The no-email index returns right after the good sound. Any index matching no constant adds
	/// choice emails through AddChoiceEmails or AddChoiceEmails2, depending on whether word 1 or
	/// word 2 matched.
	/// </summary>
	private void ProcessEmailsBasedOnChoiceIndex(int index,int choiceEmailIndex){
		PlayGoodSound ();
		if (index == ValueManager.GET_INDEXFORNOEMAILTOSEND) {
			return;
		} else if (index == ValueManager.GET_INDEXFORSIDINGWITHHACKER) {
			playerStats.ConfirmSideWithHacker();
		} else if (index == ValueManager.GET_INDEXFOROBJECTIVESACCURACYCHANGE) {
			playerStats.ChangeAccuracyObjective (80);
		} else if (index == ValueManager.GET_INDEXFORADDINGONEPATIENTTOBJECTIVES) {
			playerStats.AddPatientsToObjectives (1);
		}else if(index == ValueManager.GET_INDEXFORADDINGTWOPATIENTSTOBJECTIVES){
			playerStats.AddPatientsToObjectives(2);
		}else if(index == ValueManager.GET_INDEXFORBEDUPGRADE){
			playerStats.UpgradeBedSpeed();
		}else if(index == ValueManager.GET_INDEXFORSCANMOVEMENTUPGRADE){
			playerStats.UpgradeScannerSpeed();
		}else if(index == ValueManager.GET_INDEXFORSCANNOISEUPGRADE){
			playerStats.UpgradeScanNoise();
		}else if(index == ValueManager.GET_INDEXFORSCANRATEUPGRADE){
			playerStats.UpgradeScanRate();
		}else if(index == ValueManager.GET_INDEXFORREDUCINGDIFFICULTY){
			playerStats.SetNewAccuracyModifier(-5,-1);
		}else if(index == ValueManager.GET_INDEXFORSKIPPINGHACKLEVEL){
			playerStats.SkipNextHackLevel();
		}else if(index == ValueManager.GET_INDEXFORSIDINGWITHKING){
			playerStats.ConfirmSideKing();
		}else if(index == ValueManager.GET_INDEXFORSIDINGWITHTEO){
			playerStats.ConfirmSideTeo();
		}else if(index == ValueManager.GET_INDEXFORCHOOSINGFIRSTCHOICEPATIENT){
			playerStats.RemoveSecondChoicePatient();
		}else if(index == ValueManager.GET_INDEXFORCHOOSINGSECONDCHOICEPATIENT){
			playerStats.RemoveFirstChoicePatient();
		}else if(index == ValueManager.GET_INDEXFORADDINGFRIENDSHIPCOUNTER){
			playerStats.IncreaseFriendShipCounter();
		}else if(choiceEmailIndex == 1){
			playerStats.AddChoiceEmails(index);
		}else{
			playerStats.AddChoiceEmails2(index);
		}
	}

	private void DisplayErrorMessage(string error){
		PlayBadSound ();
		errorMessageDisplay.text = error;
		// Cancels the pending clear from an earlier error, so the new message stays for the full
		// errorDelay.
		StopAllCoroutines();
		StartCoroutine(ClearErrorMessage());
	}

	private IEnumerator ClearErrorMessage(){
		yield return new WaitForSeconds(errorDelay);
		errorMessageDisplay.text = " ";
	}

	private void PlayGoodSound(){
		// Both sound methods need an AudioSource on the same object.
		GetComponent<AudioSource>().PlayOneShot(audioGood);
	}
	private void PlayBadSound(){
		GetComponent<AudioSource>().PlayOneShot(audioBad);
	}
}
