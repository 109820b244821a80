/*
 * Drives one email slot. AssignEmailInfoToObjects stores the email, fills the sender and subject
 * texts, and picks the priority or normal button look. A click plays a sound and previews the
 * email. It then resets every text in emailBlocks to normalColor, highlights this slot's own
 * texts, marks the email read and moves the scrollbar. DisplayEmailEarly does the same preview and
 * highlight without the sound, read marking or scrollbar change.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using CoreValues;

public class NewShowEmailsOnScreen : MonoBehaviour {

	public Text from;
	public Text subject;
	public NewEmailPreview emailPreview;
	public List<Text> emailBlocks = new List<Text> ();
	public Color normalColor = Color.white;
	public Color highlighted = Color.yellow;
	public AudioClip select;
	public DisplaySenderButton displayButtons;
	public Scrollbar scrollbar;
	public NewAssignEmailsToSlots assignEmails;

	private Email email;

	public void AssignEmailInfoToObjects(Email e) {
        string senderFullName = GetSenderFullName(e.nameForRef);
		// Priority emails always show sender and subject, even with a blank body.
		if(e.priority){
			from.text = senderFullName;
			subject.text = e.subject;
			displayButtons.DisplayPriority ();
		}else{
			// Both branches set the same text. A body longer than one character shows its details,
			// while a blank slot (body " ") shows single spaces.
			if (e.newEmail && e.body.Length > 1 ) {
				from.text = senderFullName;
				subject.text = e.subject;
			}else if (e.body.Length > 1) {
				from.text = senderFullName;
				subject.text = e.subject;
			}else{
				from.text = " ";
				subject.text = " ";
			}
			displayButtons.DisplayNormal ();
		}
		email = e;
	}

	public void OnMouseDown () {
        GetComponent<AudioSource>().PlayOneShot(select);
		emailPreview.PreviewEmailOnScreen (email);
        foreach (Text e in emailBlocks) {
			// Resetting first means only the clicked slot stays highlighted, provided emailBlocks
			// covers the texts of every slot.
			e.color = normalColor;
		}

		foreach (Text e2 in GetComponentsInChildren<Text>()) {
			e2.color = highlighted;
		}
		MarkAsRead (email);
		ResetScrollBar ();
	}

	public void DisplayEmailEarly() {
		emailPreview.PreviewEmailOnScreen (email);
		foreach (Text e in emailBlocks) {
			e.color = normalColor;
		}
		
		foreach (Text e2 in GetComponentsInChildren<Text>()) {
			e2.color = highlighted;
		}
	}

	/// <summary>
	/// The welcome count drops only when MarkAsRead returns true.
	/// </summary>
	private void MarkAsRead(Email email) {
		// Player Stats is looked up again on each click rather than cached.
		bool hasBeenRead = GameObject.Find ("Player Stats").GetComponent<PlayerStats> ().MarkAsRead (email);
		if (hasBeenRead) {
			assignEmails.WriteWelcomeMessage (-1);
		}
	}

	private string GetSenderFullName(string name) {
		if (name == ValueManager.GET_TEO) {
			return ValueManager.GET_TEOFULLNAME;
		} else if (name == ValueManager.GET_KING) {
			return ValueManager.GET_KINGFULLNAME;
		} else if (name == ValueManager.GET_JANE) {
			return ValueManager.GET_JANEFULLNAME;
		}else if(name == ValueManager.GET_ARMONDO){
			return ValueManager.GET_ARMONODOFULLNAME;
		}else if(name == ValueManager.GET_DENNIS){
			return ValueManager.GET_DENNISFULLNAME;
		}else if(name == ValueManager.GET_ADMIN){
			return ValueManager.GET_ADMINFULLNAME;
		}else{
			return ValueManager.GET_UNKNOWNFULLNAME;
		}
    }

    private void ResetScrollBar() {
		// Sets the scrollbar to 1, the top of its 0–1 value range.
		scrollbar.value = 1;
	}
}
