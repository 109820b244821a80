/*
 * Plays the select clip on mouse down and, only when onEmailScreen is true, loads DiagnoseScene
 * through Application.LoadLevel.
 */
using UnityEngine;

public class NewGoToDiagGuide : MonoBehaviour {

	public AudioClip select;
	public bool onEmailScreen = true;

	public void OnMouseDown () {
        GetComponent<AudioSource>().PlayOneShot(select);
		if (onEmailScreen) {
			Application.LoadLevel ("DiagnoseScene");
		}
    }
}
