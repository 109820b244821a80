using UnityEngine;
using System.Collections;

/// <summary>
/// Flashes a guide button as new: ActivateAlerts turns the alert objects on and off every
/// flashDelay seconds until StopAlerts, which leaves them hidden.
/// </summary>
public class NewControlAlertFlash : MonoBehaviour {

	public GameObject[] alerts;
	public float flashDelay = 0.5f;

	/// <summary>
	/// Bumped on every start and stop, so a running flash sees it changed and ends.
	/// </summary>
	private int flashRun;

	public void ActivateAlerts() {
		flashRun++;
		StartCoroutine(Flash(flashRun));
	}

	public void StopAlerts() {
		flashRun++;
		ShowAlerts(false);
	}

	IEnumerator Flash(int thisRun) {
		bool show = true;
		while(thisRun == flashRun) {
			ShowAlerts(show);
			show = !show;
			yield return new WaitForSeconds(flashDelay);
		}
	}

	private void ShowAlerts(bool show) {
		for(int i = 0; i < alerts.Length; i++) {
			alerts[i].SetActive(show);
		}
	}
}
