/*
 * Turns an email slot's Animator on for new emails and off on click; whenever it stops, including
 * in Awake, the Image is reset to white.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewEmailAnimControl : MonoBehaviour {

	void Awake() {
		GetComponent<Animator> ().enabled = false;
		GetComponent<Image> ().color = Color.white;
	}

	public void StartAnimation() {
		GetComponent<Animator> ().enabled = true;
	}

	public void OnClick() {
        GetComponent<Animator>().enabled = false;
        GetComponent<Image> ().color = Color.white;
	}
}
