using UnityEngine;

/// <summary>
/// Fades this object's TextMesh out once fadeOut is set: fadeValue falls from 1 by fadeSpeed per
/// second and is the text's alpha. It is not clamped and keeps falling below 0, which
/// IntroSceneText waits for before it loads the mail scene.
/// </summary>
public class TextFadeOut : MonoBehaviour {

	public bool fadeOut;
	public float fadeValue = 1f;
	public float fadeSpeed = 0.5f;

	void Update() {
		if(fadeOut) {
			fadeValue -= fadeSpeed * Time.deltaTime;
			Color colour = GetComponent<TextMesh>().color;
			GetComponent<TextMesh>().color = new Color(colour.r, colour.g, colour.b, fadeValue);
		}
	}
}
