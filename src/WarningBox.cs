/*
 * Shows a warning panel after a delay and hides it again, using coroutines. ActivateWarningBox
 * starts StartWarning, which first waits for DeactivateWarning to finish if the panel is still
 * active. It then waits delayBefore minus the player's bed movement speed and enables the panel.
 * It fills the text either from the diagnosis lists or, on the email screen, from the message
 * stored by GetEmailPriorityMessage. If GetEmailPriorityMessage was never called, that message is
 * null.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WarningBox : MonoBehaviour
{

    public GameObject warning;
    public GameObject warningLine;
    public WarningBoxText warningBoxText;
    public float delayBefore;
    public float delayAfter;
    /// <summary>
    /// Stays false until the first showing ends. Later showings must reactivate the vector lines,
    /// because DeactivateWarning destroys them.
    /// </summary>
    bool beenOnce;
    public bool emailScreen;
    string priorityRewardMessage;
    public AudioClip sound;

    private PlayerStats playerStats;

    void Awake()
    {
        beenOnce = false;
        // Needs an object named "Player Stats" with a PlayerStats component to exist when Awake
        // runs.
        playerStats = GameObject.Find("Player Stats").GetComponent<PlayerStats>();
    }
	// Update is called once per frame
	void Update ()
	{
	}

    public void ActivateWarningBox(bool overDiagnosed, List<string> playerEntered, List<string> patientConditions, bool discharged)
    {
        StartCoroutine(StartWarning(overDiagnosed, false, playerEntered, patientConditions, discharged));
    }

    IEnumerator DeactivateWarning()
    {
        yield return new WaitForSeconds(delayAfter);
        // The lines are destroyed before the panel is disabled, and ReActivateVectors restores
        // them on the next showing.
        warningLine.GetComponent<DestroyVectorLine>().destroyLines();
        warning.GetComponent<DestroyVectorLine>().destroyLines();
        warning.SetActive(false); 
    }

    IEnumerator StartWarning (bool overDiagnosed,bool patientCaught, List<string> playerEntered, List<string> patientConditions, bool discharged)
    {
        if (warning.activeSelf)
        {
            // A warning still showing is hidden first, after its delayAfter, before this wait.
            yield return StartCoroutine(DeactivateWarning());
        }

        // For example, delayBefore 2 and bedMovementSpeed 0.5 give a 1.5 second wait.
        yield return new WaitForSeconds(delayBefore - playerStats.bedMovementSpeed);
        warning.SetActive(true);

        if (beenOnce)
        {
            warning.GetComponent<ReActivateVectorLines>().ReActivateVectors();
            warningLine.GetComponent<ReActivateVectorLines>().ReActivateVectors();
        }

        if (!emailScreen)
        {
            if (patientCaught)
            {
                warningBoxText.CreateWarningText(overDiagnosed, patientCaught, playerEntered, patientConditions, discharged);

            }
            else
            {
                warningBoxText.CreateWarningText(overDiagnosed, patientCaught, playerEntered, patientConditions, discharged) ;
            }

        }
        else
        {
            warningBoxText.WriteWarning(priorityRewardMessage, false, false, false, false);
            if (sound)
            {
                // Uses the legacy audio shortcut to this object's AudioSource.
                audio.PlayOneShot(sound);
            }
        }



        beenOnce = true;
    }

    public void DeactivateOnClick()
    {
        StartCoroutine(DeactivateWarning());
    }

    public void GetEmailPriorityMessage(string s)
    {
        priorityRewardMessage = s;
    }
}
