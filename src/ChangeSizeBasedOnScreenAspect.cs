/*
 * Moves and rescales the object once, at Awake, when the screen's width-to-height ratio matches
 * aspectCheck.
 */
using UnityEngine;

public class ChangeSizeBasedOnScreenAspect : MonoBehaviour {

    public float aspectCheck;
    public float newX, newY, newXscale, newYscale;

    void Awake() {
        Debug.Log((float)Screen.width / (float)Screen.height);
        // The match is an exact float comparison: 1024×768 gives 1.3333334, so aspectCheck must
        // hold that exact value.
        if (((float)Screen.width / (float)Screen.height) == aspectCheck) {
            transform.localPosition = new Vector3(newX, newY, transform.localPosition.z);
            transform.localScale = new Vector3(newXscale, newYscale, transform.localScale.z);
        }
    }

	void Update () {
	
	}
}
