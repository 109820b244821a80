/*
 * Passes an alert request to the nearest NewControlAlertFlash on this object or its parents.
 */
using UnityEngine;

public class NewReceiveAlertAnimOption : MonoBehaviour {
	public void ActivateAlert() {
		GetComponentInParent<NewControlAlertFlash>().ActivateAlerts();
	}
}
