using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fills the mail scene's preview pane with the selected email and records its priority words,
/// reward messages and choice indexes for other scripts to read.
/// </summary>
public class PreviewEmail : MonoBehaviour
{
    public GameObject body; //email body
    public GameObject from; //email from
    public GameObject greeting; //email greeting
    public GameObject signOff; //email sign off 
    public GameObject priorityMessage; //if priority the pirority message will be stored here
    public GameObject consoleFrom; //this the console display for some futuristic interface
    public GameObject errorMessage; //this is the null object fpr where any error message will be displayed
    public GameObject emailFrom; //the from email address appears here
    public GameObject emailTo; //the to section is here
    public SpriteRenderer profilePic; //the sprite renderer for the pofile pic section
    public int cutOff;
    public string prevEmailBody;
    public List<string> priorityWords = new List<string>();
	public string priorityWord;
    public string priorityWord2;
	public string priorityRewardMessage;
    public string priorityRewardMessage2;
    public string specialType;
    public int choiceIndex;
    public int choiceIndex2;
    public int specialTypeIndex;
	private string playerName;
    public Sprite[] profilePics;
    private Dictionary<string, Sprite> namesAndProfilePics = new Dictionary<string, Sprite>(); //empty dictionary to which we add the names of our characters and their profile pics
    private Dictionary<string, string> namesAndEmails = new Dictionary<string, string>(); //empty dic to which we add the same names and thier email addresses

    // Use this for initialization

    void Awake()
    {
		// Seeded with a value no real body should equal, so the first email always passes the
		// "same body" check below.
		prevEmailBody = "x";
		// Requires an object named "Player Stats" with a PlayerStats component to exist already,
		// or Awake throws.
		playerName = GameObject.Find ("Player Stats").GetComponent<PlayerStats> ().playerName;
        priorityWord = " ";
        // Both dictionaries must be filled before any preview, since lookups below rely on them.
        CreateProfilePicDictionary();
        CreateEmailDicationary();
    }
    // Update is called once per frame
    void Update()
    {
    }//end Update()

    /// <summary>
    /// Re-selecting the email already shown, or one whose body is a single space, does nothing, so
    /// repeat clicks don't restart the console intro.
    /// </summary>
    public void PreviewEmailOnScreen(Email e)
    {
        if (prevEmailBody != e.body && e.body != " ")
        {
            // Cleared on every new email; only "normal" emails add a word back, so other types
            // leave it empty.
            priorityWords.Clear();
            body.GetComponent<TextMesh>().text = body.GetComponent<InsertLineBreak>().InsertLineBreaks(e.body); //when user selects new email we insert them here
            from.GetComponent<TextMesh>().text = from.GetComponent<InsertLineBreak>().InsertLineBreaks(e.from);
            //check if greeting has any 'player' variables
            if (e.greeting.ToLower().Contains("player"))
            {
				// The check and the Replace both ignore case, so "Player" is replaced too.
                greeting.GetComponent<TextMesh>().text = e.greeting.Replace("player",playerName, StringComparison.OrdinalIgnoreCase);
            }
            else
            {
                greeting.GetComponent<TextMesh>().text = e.greeting;//here we insert the formated email in the correct place
            }
            emailFrom.GetComponent<TextMesh>().text = "From: " + GetEmailString(e.nameForRef);
            emailTo.GetComponent<TextMesh>().text = "To: " + playerName + "@sors.org";
            signOff.GetComponent<TextMesh>().text = signOff.GetComponent<InsertLineBreak>().InsertLineBreaks(e.end);
            DisplayProfilePic(e.nameForRef);
            // Uses the raw nameForRef, unlike the lowercased lookups for address and picture, so
            // casing decides whether the full name or the unknown name shows.
            consoleFrom.GetComponent<TreatmentRoomText>().message = "Connected to: " + GetSenderFullName(e.nameForRef);
            consoleFrom.GetComponent<TreatmentRoomText>().Intro();
            errorMessage.GetComponent<TextMesh>().text = string.Empty;
			// Only "normal" emails carry priority data; the fields keep the previous email's
			// values otherwise, except specialType below.
			if(e.emailType == "normal"){priorityMessage.GetComponent<TextMesh> ().text = priorityMessage.GetComponent<InsertLineBreak> ().InsertLineBreaks (e.priorityMessage);
				priorityWords.Add(e.priorityWord);
				priorityWord = e.priorityWord;
				priorityRewardMessage = e.priorityRewardMessage;
				prevEmailBody = e.body;
				choiceIndex = e.choiceIndex;
                choiceIndex2 = e.choiceIndex2;
                priorityWord2 = e.priorityWord2;
                priorityRewardMessage2 = e.priorityRewardMessage2;
                // A space rather than null marks "no special type", so readers can compare without
                // a null check; specialTypeIndex keeps its old value in that case.
                if (e.specialType != null)
                {
                    specialType = e.specialType;
                    specialTypeIndex = e.specialTypeIndex;
                    Debug.Log("specialtype recorded");
                }else
                {
                    specialType = " ";
                }
			}
			// prevEmailBody is set on both branches so the same email isn't redrawn on the next
			// click.
			if (e.emailType != "normal") {
				priorityMessage.GetComponent<TextMesh> ().text = " ";
				prevEmailBody = e.body;
			}
        }
    }

    /// <summary>
    /// Here we fill the dictionary of names and profile pics
    /// </summary>
    private void CreateProfilePicDictionary()
    {
        // profilePics needs at least nine entries; index 7 is skipped here because
        // DisplayProfilePic uses it as the unknown picture.
        namesAndProfilePics.Add(CoreValues.ValueManager.GET_TEO, profilePics[0]);
        namesAndProfilePics.Add(CoreValues.ValueManager.GET_KING, profilePics[1]);
        namesAndProfilePics.Add(CoreValues.ValueManager.GET_JANE, profilePics[2]);
        namesAndProfilePics.Add(CoreValues.ValueManager.GET_ARMONDO, profilePics[3]);
        namesAndProfilePics.Add(CoreValues.ValueManager.GET_DENNIS, profilePics[4]);
        namesAndProfilePics.Add(CoreValues.ValueManager.GET_HACKER, profilePics[5]);
        namesAndProfilePics.Add(CoreValues.ValueManager.GET_ADMIN, profilePics[6]);
        namesAndProfilePics.Add(CoreValues.ValueManager.GET_NEWS, profilePics[8]);
    }//end CreateProfilePicDictionary()

    /// <summary>
    /// here we fill the dictionary of names and email addresses
    /// </summary>
    private void CreateEmailDicationary()
    {
        namesAndEmails.Add(CoreValues.ValueManager.GET_TEO, CoreValues.ValueManager.GET_TEOEMAIL);
        namesAndEmails.Add(CoreValues.ValueManager.GET_KING, CoreValues.ValueManager.GET_KINGEMAIL);
        namesAndEmails.Add(CoreValues.ValueManager.GET_JANE, CoreValues.ValueManager.GET_JANEEMAIL);
        namesAndEmails.Add(CoreValues.ValueManager.GET_ARMONDO, CoreValues.ValueManager.GET_ARMONDOEMAIL);
        namesAndEmails.Add(CoreValues.ValueManager.GET_DENNIS, CoreValues.ValueManager.GET_DENNISEMAIL);
        namesAndEmails.Add(CoreValues.ValueManager.GET_HACKER, CoreValues.ValueManager.GET_HACKEREMAIL);
        namesAndEmails.Add(CoreValues.ValueManager.GET_ADMIN, CoreValues.ValueManager.GET_ADMINEMAIL);
        namesAndEmails.Add(CoreValues.ValueManager.GET_NEWS, CoreValues.ValueManager.GET_NEWSEMAIL);
    }//end CreateEmailDicationary()

    /// <summary>
    /// some reason lol case sensitivity hence the lower
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    private string GetEmailString(string name)
    {
        // TryGetValue leaves this null on a miss, which the empty check below turns into the
        // directory address.
        string emailReturn;//a simple holder to get around the out variable .. just cause
        // The key is lowercased, so this only matches if the name constants are stored lowercase;
        // a null name throws here.
        namesAndEmails.TryGetValue(name.ToLower(), out emailReturn);
        
        if (string.IsNullOrEmpty(emailReturn))
        {
            return "maildirectory@sors.org";
        }
        else
        {
            return emailReturn;
        }//end if else
    }//end GetEmailString()

    /// <summary>
    /// Displays the correct profile picture according to who is sending an email. If we can't figure out
    /// who the email is from it will display the 'unknown' profile pic
    /// </summary>
    /// <param name="name"></param>
    private void DisplayProfilePic(string name)
    {
        Sprite sprite;//a simple holder to get around the out variable .. just cause
        // A miss leaves sprite null, so the unity bool check falls through to the unknown picture.
        namesAndProfilePics.TryGetValue(name.ToLower(), out sprite);
        if (sprite)
        {
            profilePic.sprite = sprite;//pass in the correct profile pic if we have it
        }
        else
        {
            profilePic.sprite = profilePics[7];//pass in the unknown profile pic if we don't have it
        }//end if else
    }//end DisplayProfilePic()


    /// <summary>
    /// We dont always send the lower case names to the console so it will only connect to you if it knows who you are
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    private string GetSenderFullName(string name)
    {
        // Exact, case-sensitive comparisons; the hacker and news senders have no entry here and
        // get the unknown full name.
        if (name == CoreValues.ValueManager.GET_TEO){return CoreValues.ValueManager.GET_TEOFULLNAME;}
        if (name == CoreValues.ValueManager.GET_KING) {return CoreValues.ValueManager.GET_KINGFULLNAME;}
        if (name == CoreValues.ValueManager.GET_JANE) {return CoreValues.ValueManager.GET_JANEFULLNAME;}
        if (name == CoreValues.ValueManager.GET_ARMONDO) {return CoreValues.ValueManager.GET_ARMONODOFULLNAME;}
        if (name == CoreValues.ValueManager.GET_DENNIS) {return CoreValues.ValueManager.GET_DENNISFULLNAME;}
        if (name == CoreValues.ValueManager.GET_ADMIN){ return CoreValues.ValueManager.GET_ADMINFULLNAME;}
        return CoreValues.ValueManager.GET_UNKNOWNFULLNAME;
    }//end GetSenderFullName()

}//end class PreviewEmail
