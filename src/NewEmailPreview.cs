/*
 * Shows a selected email in the preview pane and keeps the reply data that NewEmailConsole reads.
 * Awake reads the player's name and builds two dictionaries keyed by ValueManager name constants:
 * one to sprites and one to addresses. PreviewEmailOnScreen composes the greeting, body, end and
 * sender into the pane and sets the sender address, picture and full name. For "normal" emails it
 * also copies the priority words, reward messages and choice indexes into public fields. Other
 * types update only prevEmailBody, so those fields keep the last normal email's values.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using CoreValues;


public class NewEmailPreview : MonoBehaviour {
	
	public Text body;
	public Text priorityMessage;
	public Text emailFrom;
	public Text consoleFrom;
	public Text errorMessage;
	public Image profilePic;
	/// <summary>
	/// Body of the last previewed email; it both blocks repeat previews and identifies the email
	/// that NewEmailConsole answers.
	/// </summary>
	public string prevEmailBody;
	public bool prevEmailPriority;
	public string priorityWord;
    public string priorityWord2;
	public string priorityRewardMessage;
    public string priorityRewardMessage2;
    public string specialType;
	
	public int choiceIndex;
    public int choiceIndex2;
    public int specialTypeIndex;
	public Sprite[] profilePics;

	public List<string> priorityWords = new List<string>();
	private Dictionary<string,Sprite> namesAndProfilePics = new Dictionary<string, Sprite>();
	private Dictionary<string,string> namesAndEmails = new Dictionary<string, string>();
	private string playerName;
	
	void Awake () {
		// A one-character placeholder; NewEmailConsole treats a length of 1 as "nothing
		// previewed".
		prevEmailBody = "x";
		playerName = GameObject.Find ("Player Stats").GetComponent<PlayerStats> ().playerName;
		priorityWord = " ";
		CreateProfilePicDictionary ();
		CreateEmailDicationary ();
	}
	
	public void PreviewEmailOnScreen(Email e){
		// Showing the same body again does nothing, and a body of a single space (a blank slot) is
		// never shown.
		if (prevEmailBody != e.body && e.body != " ") {
			// Cleared on each new preview; only a normal email adds its word back.
			priorityWords.Clear();
			// The check and the Replace both ignore case, so "Player" is swapped for the name too.
			if (e.greeting.ToLower ().Contains ("player")) {
				string g = e.greeting.Replace ("player", playerName, System.StringComparison.OrdinalIgnoreCase);
				body.text = GetComponent<NewInsertNewLine>().InsertNewLine (g+"\n\n"+e.body+"\n\n"+e.end+"\n\n"+e.from);
			} else if(e.greeting.Length > 1){
				body.text = GetComponent<NewInsertNewLine>().InsertNewLine (e.greeting+"\n\n"+e.body+"\n\n"+e.end+"\n\n"+e.from);
			} else{
				body.text = GetComponent<NewInsertNewLine>().InsertNewLine (e.body+"\n\n"+e.end+"\n\n"+e.from);
			}
			emailFrom.text = GetEmailString(e.nameForRef);
			DisplayProfilePic (e.nameForRef);
            consoleFrom.text = GetSenderFullName(e.nameForRef);
			errorMessage.text = " ";
			if(e.emailType == "normal"){
				priorityMessage.text = ">" + e.priorityMessage;
				priorityWords.Add(e.priorityWord);
				priorityWord = e.priorityWord;
				priorityRewardMessage = e.priorityRewardMessage;
				prevEmailBody = e.body;
				prevEmailPriority = e.priority;
				choiceIndex = e.choiceIndex;
				choiceIndex2 = e.choiceIndex2;
                priorityWord2 = e.priorityWord2;
                priorityRewardMessage2 = e.priorityRewardMessage2;
                
                // A null specialType becomes a single space, while specialTypeIndex keeps its
                // earlier value.
                if(e.specialType != null){
                    specialType = e.specialType;
                    specialTypeIndex = e.specialTypeIndex;
                }else{
                    specialType = " ";
                }
                
			}else{
				priorityMessage.text = " ";
				prevEmailBody = e.body;
			}
		}
	}
	
	private void CreateProfilePicDictionary(){
		// profilePics needs at least nine entries: indices 0–6 and 8 here, plus 7 as the fallback
		// in DisplayProfilePic. Dictionary.Add throws if two name constants are equal.
		namesAndProfilePics.Add (ValueManager.GET_TEO, profilePics[0]);
		namesAndProfilePics.Add (ValueManager.GET_KING, profilePics[1]);
		namesAndProfilePics.Add (ValueManager.GET_JANE, profilePics[2]);
		namesAndProfilePics.Add (ValueManager.GET_ARMONDO, profilePics[3]);
		namesAndProfilePics.Add (ValueManager.GET_DENNIS, profilePics[4]);
		namesAndProfilePics.Add (ValueManager.GET_HACKER, profilePics[5]);
		namesAndProfilePics.Add (ValueManager.GET_ADMIN, profilePics[6]);
        namesAndProfilePics.Add(ValueManager.GET_NEWS, profilePics[8]);
	}
	
	private void CreateEmailDicationary(){
		namesAndEmails.Add (ValueManager.GET_TEO, ValueManager.GET_TEOEMAIL);
		namesAndEmails.Add (ValueManager.GET_KING, ValueManager.GET_KINGEMAIL);
		namesAndEmails.Add (ValueManager.GET_JANE, ValueManager.GET_JANEEMAIL);
		namesAndEmails.Add (ValueManager.GET_ARMONDO, ValueManager.GET_ARMONDOEMAIL);
		namesAndEmails.Add (ValueManager.GET_DENNIS, ValueManager.GET_DENNISEMAIL);
		namesAndEmails.Add (ValueManager.GET_HACKER, ValueManager.GET_HACKEREMAIL);
		namesAndEmails.Add (ValueManager.GET_ADMIN, ValueManager.GET_ADMINEMAIL);
        namesAndEmails.Add(ValueManager.GET_NEWS, ValueManager.GET_NEWSEMAIL);
	}
	
	private string GetEmailString(string name){
		string emailAd;
		// The name is lowercased before lookup, so only lowercase keys can match; a miss leaves
		// emailAd null and returns the directory address.
		namesAndEmails.TryGetValue (name.ToLower (), out emailAd);
		if (string.IsNullOrEmpty (emailAd)) {
			return "maildirectory@mail.example";
		}
		return emailAd;
	}
	
	private void DisplayProfilePic(string name){
		Sprite sprite;
		namesAndProfilePics.TryGetValue (name.ToLower (), out sprite);
		// A missing name leaves sprite null, which Unity's bool conversion treats as false, so
		// profilePics[7] is shown.
		if (sprite) {
			profilePic.sprite = sprite;
			} else {
			profilePic.sprite = profilePics [7];
		}
	}

    /// <summary>
    /// Compares exact-case names, unlike the lowercased dictionary lookups. The hacker and news
    /// names are not listed, so they get the unknown full name.
    /// </summary>
    private string GetSenderFullName(string name) {
        if (name == ValueManager.GET_TEO) {
            return ValueManager.GET_TEOFULLNAME;
        } else if (name == ValueManager.GET_KING) {
            return ValueManager.GET_KINGFULLNAME;
        } else if (name == ValueManager.GET_JANE) {
            return ValueManager.GET_JANEFULLNAME;
        }else if(name == ValueManager.GET_ARMONDO){
			return ValueManager.GET_ARMONODOFULLNAME;
		}else if(name == ValueManager.GET_DENNIS){
			return ValueManager.GET_DENNISFULLNAME;
		}else if(name == ValueManager.GET_ADMIN){
			return ValueManager.GET_ADMINFULLNAME;
		}else{
			return ValueManager.GET_UNKNOWNFULLNAME;
		}
	}
}
