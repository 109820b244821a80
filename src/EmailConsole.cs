/*
 * Checks what the player typed against the previewed email's two priority words and applies the
 * matching outcome. A match shows that word's reward message through the WarningBox and forwards
 * its action index. A few indices change PlayerStats objectives or story side directly, and the
 * rest queue follow-up choice emails for slot one or two. Replies are tracked by body text in
 * PlayerStats.answeredEmailBodies, so each email can be answered once. Errors appear briefly in a
 * TextMesh.
 */
using UnityEngine;
using System.Collections;  
using System.Collections.Generic;
using System.Text.RegularExpressions;
using CoreValues;
 
 

 
       
public class EmailConsole : MonoBehaviour
{
    public List<string> commands = new List<string>(); 

    private string priorityWord;
    private string priorityWord2;

    private RegexOptions options = RegexOptions.IgnoreCase;
    private RegexOptions ignoreCulture = RegexOptions.CultureInvariant;

    public GameObject errorMessageDisplay;
    public GameObject previewEmail;
    private List<string> emailBodiesRepliedTo = new List<string>();

    public WarningBox warningBox;

    private PlayerStats playerStats;

    private Dictionary<string, GameObject> consoleOptionObjects;
    public float errorDelay;
    private string emailBodyStore;//store email body so all that's left is to graphically signal the correct response


    void Start()
    {
        emailBodyStore = " ";
        emailBodiesRepliedTo.Clear();
        // PlayerStats is cached here, so searchPlayerInput relies on Start having run and on an
        // object named "Player Stats" existing.
        playerStats = GameObject.Find("Player Stats").GetComponent<PlayerStats>();
    }


    void Update()
    {
       
    }





    /// <summary>
    /// Returns at once when the previewed body is one character long, the length of the " " blank
    /// used for missing text. The checks run in order: first word, second word, already answered,
    /// and then a second word of "none", which shows the second reward message without recording a
    /// reply.
    /// </summary>
    public void searchPlayerInput(string s)
    {
        if(previewEmail.GetComponent<PreviewEmail>().prevEmailBody.Length == 1)
        {
            return;
        }
        string sToLower = s.ToLower();
        priorityWord = previewEmail.GetComponent<PreviewEmail>().priorityWord;
       priorityWord2 = previewEmail.GetComponent<PreviewEmail>().priorityWord2;
        string emailBodyID = previewEmail.GetComponent<PreviewEmail>().prevEmailBody;

        // The priority words are used as regex patterns and matched anywhere in the input,
        // ignoring case.
        Regex reOne = new Regex(priorityWord, options | ignoreCulture);
        Regex reTwo = new Regex(priorityWord2, options | ignoreCulture);

        // A word of "none" turns off its slot.
        if (reOne.IsMatch(sToLower) && (playerStats.answeredEmailBodies.Contains(emailBodyID) == false) && (priorityWord != "none"))
        {
            playerStats.answeredEmailBodies.Add(emailBodyID);
            ActivateWarningBox(previewEmail.GetComponent<PreviewEmail>().priorityRewardMessage);
            ProcessEmailsBasedOnChoiceIndex(previewEmail.GetComponent<PreviewEmail>().choiceIndex, 1);      
        }

        else if (reTwo.IsMatch(sToLower) && (playerStats.answeredEmailBodies.Contains(emailBodyID) == false) && (priorityWord2 != "none"))
        {
            playerStats.answeredEmailBodies.Add(emailBodyID);
            ActivateWarningBox(previewEmail.GetComponent<PreviewEmail>().priorityRewardMessage2);
            ProcessEmailsBasedOnChoiceIndex(previewEmail.GetComponent<PreviewEmail>().choiceIndex2, 2);
        }

        else if (playerStats.answeredEmailBodies.Contains(emailBodyID))
        {
            DisplayErrorMessage("You've already replied to this!");
        }

        else if(priorityWord2 == "none")
        {
            ActivateWarningBox(previewEmail.GetComponent<PreviewEmail>().priorityRewardMessage2);
        }

        else
        {
            DisplayErrorMessage("Invalid Command!");
        }

        
    }

    private void ActivateWarningBox(string message)
    {
        warningBox.GetEmailPriorityMessage(message);
    }

    /// <summary>
    /// choiceEmailIndex is 1 or 2 and only decides which PlayerStats list receives an ordinary
    /// index; the special indices act the same from either slot.
    /// </summary>
    private void ProcessEmailsBasedOnChoiceIndex(int index, int choiceEmailIndex)
    {
        
        if(index == ValueManager.GET_INDEXFORNOEMAILTOSEND)
        {
            return;
        }

        else
        {
            if (index == ValueManager.GET_INDEXFORSIDINGWITHHACKER)
            {
                playerStats.ConfirmSideWithHacker();
            }

            else if (index == ValueManager.GET_INDEXFOROBJECTIVESACCURACYCHANGE)
            {
                playerStats.ChangeAccuracyObjective(80);
            }

            else if (index == ValueManager.GET_INDEXFORADDINGONEPATIENTTOBJECTIVES)
            {
                playerStats.AddPatientsToObjectives(1);
            }

            else if (index == ValueManager.GET_INDEXFORADDINGTWOPATIENTSTOBJECTIVES)
            {
                playerStats.AddPatientsToObjectives(2);
            }

            else
            {


                if(choiceEmailIndex == 1)
                {
                    playerStats.AddChoiceEmails(index);
                }

                else
                {
                    playerStats.AddChoiceEmails2(index);
                }


            }

        }
       
    }

    private void DisplayErrorMessage(string error)
    {
        errorMessageDisplay.GetComponent<TextMesh>().text = error;
        // A newer error stops the earlier timer, so each message stays its full delay.
        StopAllCoroutines();
        StartCoroutine(ClearErrorMessage());
    }

    /// <summary>
    /// After errorDelay seconds, resets the text to a single space unless a newer error has
    /// restarted the wait.
    /// </summary>
    private IEnumerator ClearErrorMessage()
    {
        yield return new WaitForSeconds(errorDelay);
        errorMessageDisplay.GetComponent<TextMesh>().text = " ";
    }

    

}
