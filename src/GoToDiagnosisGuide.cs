using UnityEngine;

/// <summary>
/// Plays the select sound and loads the "Diagnosis Guide" scene on click.
/// </summary>
public class GoToDiagnosisGuide : MonoBehaviour {

	public AudioClip select;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{
		GetComponent<AudioSource>().PlayOneShot (select);
		Application.LoadLevel("Diagnosis Guide");
	}
}
