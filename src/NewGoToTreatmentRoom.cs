/*
 * A click clears priority emails in PlayerStats, plays a sound if there is audio, then shows the
 * loading screen.
 */
using UnityEngine;

public class NewGoToTreatmentRoom : MonoBehaviour {
	
	public AudioClip select;
	public LoadingScreen loadingScreen;
	
	public void OnMouseDown() {
		GameObject.Find("Player Stats").GetComponent<PlayerStats>().RemovePriorityEmails();
		if(audio){
			audio.PlayOneShot(select);
		}
		loadingScreen.show();
	}
}
