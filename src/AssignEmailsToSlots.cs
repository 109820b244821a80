using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//this script assigns a set of four emails per page in the email manager to their respective slots so that
//they can be displayed. it also handles the next and previous buttons and displays the first email on the page.
public class AssignEmailsToSlots : MonoBehaviour {

    public GameObject email1;
    public GameObject email2;
    public GameObject email3;
    public GameObject email4;
    public GameObject next;
    public GameObject back;
    List<Email> activeEmails;
    public int pages;
    public int currentPage;
    public int emailsPerPage = 4;
    Email[] displayEmails = new Email[4];
    GameObject playerStats;
    public TextMesh saving;


	// Use this for initialization
	void Start () 
    {
        //use this to ensure the correct message is shownwhen the game is saved
        //i.e level 1 or the tutorial
        playerStats = GameObject.Find("Player Stats");

        int level = playerStats.GetComponent<PlayerStats>().level;
        
        //sets the cursor as visible whihc is needed in the email manager
        //this isn't included by default when the game starts
        Screen.showCursor = true;

        activeEmails = playerStats.GetComponent<PlayerStats>().activeEmails;
        CreateActiveEmailList();

        if (!playerStats.GetComponent<PlayerStats>().levelSelect)
        {
            AutoSave();
        }
    }

    //this function retrieves the list of active emails assigns them to the next empty 
    //email slot and then checks whether pagination is required - it works out which emails
    //need to be displayed depending on which page the user is on by using the array position
    public void CreateActiveEmailList()
    {
        // currentPage is reset to 1 here, so rebuilding the list always returns to the first page.
        pages = PaginationRequired(playerStats.GetComponent<PlayerStats>().activeEmails);
        currentPage = 1;
        WorkOutDisplayEmails();
        HideNextBackButtons();               
    }    
	
	// Update is called once per frame
	void Update () {
	}

    //send the next group of emails to teh slots 
    public void nextPage()
    {
        if (currentPage < pages)
        {
            currentPage++;
            WorkOutDisplayEmails();
            HideNextBackButtons();    
        }
    }

    //send the previous group of emails to teh slots 
    public void prevPage()
    {
        if (currentPage > 1)
        {
            currentPage--;
            WorkOutDisplayEmails();
            HideNextBackButtons();      
        }
    }

    //returns the number of pages required to display the emails within the email manager
    int PaginationRequired(List<Email> emailList)
    {
        // This rounds up, so 5 emails give (5 + 3) / 4 = 2 pages and 0 emails give 0 pages.
        return (emailList.Count + emailsPerPage - 1) / emailsPerPage;
    }

    //determines what emails need to be sent to the screen
    void WorkOutDisplayEmails()
    {                
        // The stride is hard-coded as 4 rather than emailsPerPage, matching the four slots. Page 2
        // starts at index 4.
        int firstIndex = (currentPage - 1) * 4;

        //if there are no emails then create an empty email so that an empty space is added
        Email emptyEmail = new Email();

        if (firstIndex > activeEmails.Count-1)
        {
            displayEmails[0] = emptyEmail;
        }
        else
        {
            displayEmails[0] = activeEmails[firstIndex];
        }
        
        if (firstIndex + 1 > activeEmails.Count-1)
        {
            displayEmails[1] = emptyEmail;
        }
        else
        {
            displayEmails[1] = activeEmails[firstIndex + 1];
        }

        if (firstIndex + 2 > activeEmails.Count-1)
        {
            displayEmails[2] = emptyEmail;
        }
        else
        {
            displayEmails[2] = activeEmails[firstIndex + 2];
        }

        if (firstIndex +3 > activeEmails.Count-1)
        {
            displayEmails[3] = emptyEmail;
        }
        else
        {
            displayEmails[3] = activeEmails[firstIndex + 3];
        }

        SendEmailsToSlots();
    }

    //calls the method in the showEmailOnScreen script to assign the email information
    //to the email slots
    void SendEmailsToSlots()
    {
        email1.GetComponent<ShowEmailOnscreen>().AssignEmailInfoToObjects(displayEmails[0]);
        email2.GetComponent<ShowEmailOnscreen>().AssignEmailInfoToObjects(displayEmails[1]);
        email3.GetComponent<ShowEmailOnscreen>().AssignEmailInfoToObjects(displayEmails[2]);
        email4.GetComponent<ShowEmailOnscreen>().AssignEmailInfoToObjects(displayEmails[3]);

        DisplayFirstEmail();
        NextButtonFlashStartStop();
    }

    //checks how many pages are needed - one, two or more - and acts accordingly
    void HideNextBackButtons()
    {
        // With no emails, pages is 0 while currentPage is 1, so this branch is skipped and both
        // buttons are shown.
        if (currentPage == pages)
        {
            next.SetActive(false);

            if (pages == 1)
            {
                back.SetActive(false);
            }
        }
        else
        {
            next.SetActive(true);
            back.SetActive(true);
        }
    }

    //used to call on mouse down for the first email - checks that the mouse down event assigned in the
    //unity gui has been called
    void DisplayFirstEmail()
    {
        email1.GetComponent<ShowEmailOnscreen>().OnMouseDown();
    }

    //starts the next button lerping to catch the users attention if the new email has arrived on the first
    //page again checks that the game has been finished in the emailManager because when restarting
    //the game there would be five emails in the list from the email controller initially which would cause
    //the next button to light up with the lerp script.
    void NextButtonFlashStartStop()
    {
        // Index 4 is the first email on page 2, so the next button is lit while page 1 is open and
        // that email is new.
        if (activeEmails.Count > 4)
        {
            if (activeEmails[4].newEmail && currentPage == 1)
            {
                next.GetComponent<ColourLerp>().StopLerp();
                next.GetComponent<ColourLerp>().stop = false;
                next.GetComponent<ColourLerp>().ChangeColourTo(next.GetComponent<ColourLerp>().to, "to");
            }
            else
            {
                next.GetComponent<ColourLerp>().StopLerp();
            }
        }
    }


    public void AutoSave()
    {
        saving.text = "saving...";
        
        // Only UnityException is caught, so any other exception from SaveGame propagates out of
        // AutoSave.
        try
        {
            CoreValues.SaveManager.SaveGame(playerStats.GetComponent<PlayerStats>());
            StartCoroutine(DisplaySavedMessage());
        }
        catch(UnityException e)
        {
            saving.text = "save failed";
            Debug.Log(e);
        }
    }

    IEnumerator DisplaySavedMessage()
    {
        saving.text = "game saved";
        yield return new WaitForSeconds(4);
        // The text is reset to a single space rather than an empty string to clear the message.
        saving.text = " ";
    }
}
