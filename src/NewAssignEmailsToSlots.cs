/*
 * Pages the player's active email list into on-screen slots and keeps the page counters,
 * navigation arrows, welcome count and save status text in step. Start finds the "Player Stats"
 * object, autosaves unless levelSelect is set, counts the new emails and fills the first page.
 * CreateActiveEmailList, nextPage and prevPage each set currentPage and then call
 * WorkOutDisplayEmails. That method fills displayEmails, hands one email to each slot component,
 * previews slot 0 and sets the next button's flashing. HideNextBackButtons then shows or hides the
 * arrows to match the page.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using CoreValues;

public class NewAssignEmailsToSlots : MonoBehaviour {

    public GameObject[] emailBoxes;
    private List<Email> activeEmails;    
    /// <summary>
    /// Fixed at five entries. WorkOutDisplayEmails writes emailsPerPage entries and
    /// SendEmailsToSlots reads one per email box, so both counts must stay at five or less or the
    /// indexing throws.
    /// </summary>
    private Email[] displayEmails = new Email[5];
    public int emailsPerPage = 5;
    public int pages;
    public int currentPage;
    private PlayerStats playerStats;
    public GameObject next;
    public GameObject nextArrow;
    public GameObject back;
    public GameObject backArrow;
    public Text saving;
    public Text currentPageNumber;
    public Text totalPageNumber;
    public Text welcomeMsg;
    /// <summary>
    /// Running count shown in the welcome text; it is set once in Start and afterwards only shifted
    /// by the deltas passed to WriteWelcomeMessage.
    /// </summary>
    private int newEmailNumber;
    private string playerName;

    void Start() {
        playerStats = GameObject.Find("Player Stats").GetComponent<PlayerStats>();
        // Entering through level select skips the autosave; every other entry saves before the
        // inbox is built.
        if (!playerStats.levelSelect) {
            AutoSave();
        }
        int onLevel = playerStats.level;

        Screen.showCursor = true;
        activeEmails = playerStats.activeEmails;
        newEmailNumber = NumberOfNewEmails(activeEmails);
        playerName = playerStats.playerName;
        // A delta of 0 writes the message from the fresh count without changing it.
        WriteWelcomeMessage(0);
        CreateActiveEmailList();

    }

    public void CreateActiveEmailList() {
        // The page count is taken from playerStats.activeEmails, while paging reads the
        // activeEmails field.
        pages = PaginationRequired(playerStats.activeEmails);
        // Pads single digits to two characters, so 3 pages shows "03" and 12 shows "12".
        totalPageNumber.text = pages < 10 ? "0" + pages.ToString() : pages.ToString();
        currentPage = 1;
        WorkOutDisplayEmails();
        HideNextBackButtons();
    }

    void Update() {
        // Rewritten every frame, so page changes need no separate label update.
        currentPageNumber.text = currentPage < 10 ? "0" + currentPage.ToString() : currentPage.ToString();
    }

    private int NumberOfNewEmails(List<Email> emails) {
        int newEmails = 0;
        for(int i = 0; i < emails.Count; i++){
            if(emails[i].newEmail){
                newEmails++;
            }
        }
        return newEmails;
    }

    public void nextPage() {
        if (currentPage < pages) {
            ++currentPage;
            WorkOutDisplayEmails();
            HideNextBackButtons();
        }
    }

    public void prevPage() {
        if (currentPage > 1) {
            --currentPage;
            WorkOutDisplayEmails();
            HideNextBackButtons();
        }
    }

    private int PaginationRequired(List<Email> emailList) {
        // Integer ceiling division: 11 emails at 5 per page gives (11 + 4) / 5 = 3 pages; an empty
        // list gives 0.
        return (emailList.Count + emailsPerPage - 1) / emailsPerPage;
    }

    private void WorkOutDisplayEmails() {
        // Page 2 with 5 per page starts at index 5.
        int firstEmailIndex = (currentPage - 1) * emailsPerPage;
        Email blankEmail = new Email();

        // Slot 0 is filled without a range check, so the current page must hold at least one
        // email.
        displayEmails[0] = activeEmails[firstEmailIndex];

        for (int i = 1; i < emailsPerPage; ++i) {
            // With 7 emails on page 2, the first index is 5: i = 1 reads index 6, and i = 2 gives
            // 7 > 6, so that slot and every later one get the shared blank email.
            if ((firstEmailIndex + i) > (activeEmails.Count - 1)) {
                displayEmails[i] = blankEmail;
            } else {
                displayEmails[i] = activeEmails[firstEmailIndex + i];
            }
        }
        SendEmailsToSlots();
    }

    private void SendEmailsToSlots() {
        for (int i = 0; i < emailBoxes.Length; ++i) {
            emailBoxes[i].GetComponent<NewShowEmailsOnScreen>().AssignEmailInfoToObjects(displayEmails[i]);
            // A body of a single space marks a blank slot, so only real new emails animate; every
            // other slot has its animation stopped and its image reset to white.
            if (displayEmails[i].newEmail && displayEmails[i].body != " ") {
                emailBoxes[i].GetComponentInChildren<NewEmailAnimControl>().StartAnimation();
            }else{
                emailBoxes[i].GetComponentInChildren<NewEmailAnimControl>().OnClick();
            }
        }

        // Slot 0 of each page is shown in the preview pane as soon as the page is filled.
        DisplayFirstEmail();
        NextButtonFlashStartStop();
    }

    private void HideNextBackButtons() {
        // The last page hides next, and hides back too when there is only one page. Any other page
        // shows all four arrows, including back on page 1.
        if (currentPage == pages) {
            next.SetActive(false);
            nextArrow.SetActive(false);
            if (pages == 1) {
                back.SetActive(false);
                backArrow.SetActive(false);
            }
        } else {
            next.SetActive(true);
            nextArrow.SetActive(true);
            back.SetActive(true);
            backArrow.SetActive(true);
        }
    }

    private void DisplayFirstEmail() {
        emailBoxes[0].GetComponent<NewShowEmailsOnScreen>().DisplayEmailEarly();
    }

    private void NextButtonFlashStartStop() {
        // Runs only when there is a second page. The check reads the first email of page 2 (index
        // emailsPerPage), so next flashes on page 1 when that email is new.
        if (activeEmails.Count > emailsPerPage) {
            if (activeEmails[emailsPerPage].newEmail && currentPage == 1) {
                next.GetComponent<NewColourLerp>().StopLerp();
                // StopLerp sets stop to true, so it is cleared again before restarting; otherwise
                // NewColourLerp.Update would never schedule the next colour switch.
                next.GetComponent<NewColourLerp>().stop = false;
                next.GetComponent<NewColourLerp>().ChangeColourTo(next.GetComponent<NewColourLerp>().to, "to");
            } else {
                next.GetComponent<NewColourLerp>().StopLerp();
            }
        }
    }

	/// <summary>
	/// Only a UnityException is caught, and then "save failed" stays in place of the delayed
	/// "game saved" message.
	/// </summary>
	public void AutoSave() {
		saving.text = "game saving...";
		try {
            SaveManager.SaveGame(playerStats.GetComponent<PlayerStats>()); 
		} catch (UnityException exception) {
			saving.text = "save failed";
			Debug.Log(exception);
			return;
		}
		// Runs only after SaveGame returns without throwing.
		StartCoroutine(DisplaySavedMessage());
	}

	/// <summary>
	/// Waits three seconds, shows "game saved", waits three more and then blanks the text to a
	/// single space.
	/// </summary>
	IEnumerator DisplaySavedMessage() {
		yield return new WaitForSeconds(3);
		saving.text = "game saved";
		yield return new WaitForSeconds(3);
		saving.text = " ";
	}

    /// <summary>
    /// Adds the delta to the running count. For example, a count of 2 with -1 gives "1 new email",
    /// using the singular form; 0 and 2 or more use "emails".
    /// </summary>
    public void WriteWelcomeMessage(int newEmailModifier) {
        newEmailNumber += newEmailModifier;
        string emailOrEmails = newEmailNumber == 1 ? "email" : "emails";
        welcomeMsg.text = "Welcome " + playerName + ", you have <color=lime>" + newEmailNumber + "</color> new " + emailOrEmails;
    }

}
