/*
 * ShowButton marks a list slot as locked: it reveals the lock graphic, sets the text to "Locked",
 * locks the parent tab button and stops parent alerts. Awake starts each slot unlocked before
 * NewDiseaseController locks the extra slots.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewShowHideLockButton : MonoBehaviour {
	
	public GameObject lockButton;
	
	void Awake() {
		HideLockButton();
	}
	
	public void ShowButton() {
		
		lockButton.SetActive(true);
		
		GetComponent<Text>().text = "Locked";
		
		GetComponentInParent<NewHighlightDiagButton>().Lock();
		
		GetComponentInParent<NewControlAlertFlash>().StopAlerts();
		
	}
	
	public void HideLockButton() {
		lockButton.SetActive(false);
		GetComponentInParent<NewHighlightDiagButton>().Unlock();
	}
}
