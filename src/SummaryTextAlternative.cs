/*
 * Fills the end-of-day summary and waits for the player to leave it. Start shrinks listed objects
 * that carry ScaleObjectUP, then sets AutoType messages for accuracy, patients seen against the
 * target and a coloured pass or fail status. Update polls whether the status line has finished
 * typing and, on Space, resets the day and loads the next scene.
 */
using UnityEngine;
using CoreValues;

public class SummaryTextAlternative : MonoBehaviour 
{
	public GameObject[] scaleOnSummary = new GameObject[4];
	public AudioClip sound;
	
	public float letterPause = 0.2f;
	public bool written;
	public bool firstUpdate;

	PlayerStats playerStats;

	public		GameObject		accuracy;
	public		GameObject		patientsSeen;
	public		GameObject		status;
	public		AutoType		leaveText;

	
	// Use this for initialization
	void Start () 
	{
		// Every slot must hold an object; objects without ScaleObjectUP are skipped.
		foreach(GameObject scale in scaleOnSummary)
		{
			if(scale.GetComponent<ScaleObjectUP>())
			{
				scale.GetComponent<ScaleObjectUP>().scaleDown();
			}
		}

        playerStats = GameObject.Find("Player Stats").GetComponent<PlayerStats>();
        
        // Two decimals, e.g. 87.456 becomes "Accuracy: 87.46%".
        accuracy.GetComponent<AutoType>().message = (("Accuracy: ") + (playerStats.dailyAccuracy).ToString("0.00") + ("%"));
		patientsSeen.GetComponent<AutoType>().message = ("Patients Seen: ") + playerStats.dailyPatientsSeen + (" (Target: ") + playerStats.currentObjectives[0] + (")");

        // On levels 24 and 25, having chosen no side is a fail even if passedLevel is set.
        if ((playerStats.level == 24 || playerStats.level == 25) && !playerStats.sideWithTeo && !playerStats.sideWithKing && !playerStats.sideWithHacker)
		{
			status.GetComponent<TextMesh>().color = Color.red;
			status.GetComponent<AutoType>().message = ("Status: Fail");
		}
		else if(playerStats.passedLevel)
		{
			status.GetComponent<TextMesh>().color = Color.green;
			status.GetComponent<AutoType>().message = ("Status: Pass");
		}
		else
		{
			status.GetComponent<TextMesh>().color = Color.red;
			status.GetComponent<AutoType>().message = ("Status: Fail");
		}

		firstUpdate	=	true;
	}

	void Update () 
	{
	

		written	=	status.GetComponent<AutoType>().finishedMessage;

		// Checked in order: before the last level, Space opens the mail scene only when emails are
		// ready and level select is off; on the last level it opens the ending; in level select it
		// returns to the main menu. Otherwise Space does nothing, e.g. before the last level with
		// emailsReady false.
		if(written == true && Input.GetKeyDown(KeyCode.Space) && (playerStats.level < ValueManager.GetLastLevel) && playerStats.emailsReady && !playerStats.levelSelect)
		{
			playerStats.endOfDayReset();
			Application.LoadLevel("MailScene");
		}
        else if (written == true && Input.GetKeyDown(KeyCode.Space) && (playerStats.level == ValueManager.GetLastLevel))
		{

			playerStats.endOfDayReset();
			Application.LoadLevel("ending");
		}
        else if (written == true && Input.GetKeyDown(KeyCode.Space) && playerStats.levelSelect)
        {
            playerStats.levelSelect = false;
            Application.LoadLevel("Main Menu");
        }
	}

}
