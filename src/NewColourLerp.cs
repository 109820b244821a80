/*
 * Flashes a UI Text between the colours to and from. ChangeColourTo sets the colour and raises
 * changeColourBack. Update then starts a coroutine that waits delay seconds and switches to the
 * other colour, which raises the flag again, so the cycle repeats until stop is set. StopLerp and
 * OnMouseExit both reset the text to white. OnMouseExit also reruns Start, which restarts flashing
 * on level 0 when nextBox is false, or whenever flash is set.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class NewColourLerp : MonoBehaviour {

		public Color from;
		public Color to;
		public float delay;

		public bool changeColourBack;
		private string colourIsAt;
		public bool stop;
		public bool nextBox;
		public bool flash;

		void Start() {
            int onLevel = GameObject.Find("Player Stats").GetComponent<PlayerStats>().level;
			stop = false;
			changeColourBack = false;
			if (onLevel == 0 && (!nextBox)) {
				ChangeColourTo (to, "to");
			}
			if(flash){
				ChangeColourTo(to,"to");
			}
		}

		void Update() {
			if (changeColourBack && (!stop)) {
				StartCoroutine (DelayBetweenColourSwitch ());
				// The flag is cleared right after the start, so only one switch coroutine is
				// scheduled per colour change.
				changeColourBack = false;
			}
		}

		public void ChangeColourTo(Color newColour, string state) {
			GetComponent<Text> ().color = newColour;
			colourIsAt = state;
			changeColourBack = true;
		}

		IEnumerator DelayBetweenColourSwitch() {
			yield return new WaitForSeconds (delay);
			if (colourIsAt == "to") {
				ChangeColourTo (from, "from");
			} else if (colourIsAt == "from") {
				ChangeColourTo (to, "to");
			}
		}

		public void OnMouseExit() {
			GetComponent<Text> ().color = Color.white;
			StopAllCoroutines ();
			// Rerunning Start also resets stop to false, so hovering off undoes an earlier
			// StopLerp.
			Start ();
		}

		public void StopLerp() {
			stop = true;
			StopAllCoroutines ();
			GetComponent<Text> ().color = Color.white;
		}

	}
