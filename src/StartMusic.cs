using UnityEngine;

/// <summary>
/// Holds the intro track on this object's AudioSource; the object survives into the mail scene.
/// </summary>
public class StartMusic : MonoBehaviour {

	public void StartIntroMusic() {
		audio.Play();
	}
}
