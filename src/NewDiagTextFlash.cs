/*
 * Enables the object's Animator only when the player stats level is 0 and disables it on any other
 * level.
 */
using UnityEngine;

public class NewDiagTextFlash : MonoBehaviour {

	void Awake() {
        int onLevel = GameObject.Find("Player Stats").GetComponent<PlayerStats>().level;
		if (onLevel == 0) {
			GetComponent<Animator> ().enabled = true;
		} else {
			GetComponent<Animator> ().enabled = false;
		}
	}

}
