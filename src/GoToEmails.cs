using UnityEngine;

/// <summary>
/// Loads the mail scene on click without a sound.
/// </summary>
public class GoToEmails : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void OnMouseDown()
    {
        Application.LoadLevel("MailScene");
    }
}
