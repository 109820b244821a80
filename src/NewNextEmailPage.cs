/*
 * Click handler that moves the linked NewAssignEmailsToSlots one page forward; nextPage ignores
 * the call on the last page.
 */
using UnityEngine;

public class NewNextEmailPage : MonoBehaviour {

	public NewAssignEmailsToSlots assignEmails;

	public void OnClick () {
		assignEmails.nextPage();
	}
}
