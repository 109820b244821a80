using UnityEngine;

/// <summary>
/// Plays this slot's "new item" animation: the Animator stays off until PlayAnimation turns it on.
/// </summary>
public class ActivateAnim : MonoBehaviour {

	void Awake() {
		GetComponent<Animator>().enabled = false;
	}

	public void PlayAnimation() {
		GetComponent<Animator>().enabled = true;
	}
}
