using UnityEngine;

/// <summary>
/// Steps the inbox found by the "Email Preview" object back a page.
/// </summary>
public class PrevPageEmails : MonoBehaviour {
	
	
	public AudioClip select;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnMouseDown () {
		// Uses the component's AudioSource through the audio property.
		audio.PlayOneShot(select);
		GameObject.Find ("Email Preview").GetComponent<AssignEmailsToSlots> ().prevPage ();
    }
}
