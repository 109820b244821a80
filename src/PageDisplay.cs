using UnityEngine;

/// <summary>
/// Shows the current page out of the total, in the form "2/3", on a TextMesh every frame.
/// </summary>
public class PageDisplay : MonoBehaviour {

	private int currentPage;
	private int pages;
	private AssignEmailsToSlots assignEmail;
	// Use this for initialization
	void Start () {
		// Requires an object named "Email Preview" that carries AssignEmailsToSlots when this
		// starts.
		assignEmail = GameObject.Find("Email Preview").GetComponent<AssignEmailsToSlots>();
	}
	
	// Update is called once per frame
	void Update () {
		currentPage = assignEmail.currentPage;
		pages = assignEmail.pages;
		gameObject.GetComponent<TextMesh>().text = currentPage + "/" + pages;
	}
}
