using UnityEngine;
using System.Collections;
	
public class AutoType : MonoBehaviour {
    public AudioClip sound;
    public bool finishedMessage;
    public bool endEarly;
    public string message;
    public float letterPause = 0.2f;

	/// <summary>
	/// Adds one character per step, waiting a frame plus letterPause each time; setting endEarly
	/// stops it and leaves finishedMessage false.
	/// </summary>
	IEnumerator TypeText () {
		foreach (char letter in message.ToCharArray()) {		
            if (endEarly == true) {
                yield break;
            }
            GetComponent<TextMesh>().text += letter;
            if (sound != null)
                audio.PlayOneShot (sound);
			yield return 0;
			yield return new WaitForSeconds (letterPause);
		}
        finishedMessage = true;
	}

    /// <summary>
    /// Clears the text and flags before starting; a call while typing is still running stops the
    /// earlier typing first.
    /// </summary>
    public void StartTyping() {
        StopAllCoroutines();
        endEarly = false;
        GetComponent<TextMesh>().text = string.Empty;

        // Reset the bool when autotyping
        finishedMessage = false;
        StartCoroutine(TypeText());
    }
}
