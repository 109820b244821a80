/*
 * Clicking plays an optional select sound, clears priority emails from the "Player Stats" object,
 * shows the loading screen, then loads the treatment room scene after three seconds.
 */
using UnityEngine;
using System.Collections;

public class GoToTreatmentRoom : MonoBehaviour {
	
	public AudioClip select;
    public LoadingScreen loadingScreen;
	void Start () {
	}
	
	void Update () {
	}//end Update()
	
	void OnMouseDown()
	{
		// Without an AudioSource the click still goes on to the scene load.
		if(GetComponent<AudioSource>())
        {
            GetComponent<AudioSource>().PlayOneShot(select);
        }//end if
        // Fails with an exception if no object named "Player Stats" exists.
        PlayerStats playerStatsScript = GameObject.Find("Player Stats").GetComponent<PlayerStats>();
        playerStatsScript.RemovePriorityEmails();
        loadingScreen.show();
        StartCoroutine(loadLevel());
    }//end OnMouseDown()

    IEnumerator loadLevel()
    {
        yield return new WaitForSeconds(3);
        Application.LoadLevel("treatmentRoomNew");
    }
}//end GoToTreatmentRoom
