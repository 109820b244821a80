using UnityEngine;
using System.Collections;

/// <summary>
/// A diagnosis-guide example played step by step: Begin hides the steps, then shows them one at a
/// time, stepDelay seconds apart (the first after stepDelay). Reset stops it and hides them; so does
/// deactivating this object, which ends the coroutine.
/// </summary>
public class ExampleSequence : MonoBehaviour {

	public GameObject[] steps;
	public float stepDelay;

	/// <summary>
	/// Bumped on every Begin and Reset, so a running sequence sees it changed and stops.
	/// </summary>
	private int run;

	protected void Begin() {
		Reset();
		StartCoroutine(ShowSteps(run));
	}

	public void Reset() {
		run++;
		for(int i = 0; i < steps.Length; i++) {
			steps[i].SetActive(false);
		}
	}

	IEnumerator ShowSteps(int thisRun) {
		for(int i = 0; i < steps.Length; i++) {
			yield return new WaitForSeconds(stepDelay);
			if(thisRun != run) {
				yield break;
			}
			steps[i].SetActive(true);
		}
	}
}
