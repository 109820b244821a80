/*
 * Starts typing on this object's AutoType once, at Start; the component must be present.
 */
using UnityEngine;

public class CallAutoTypeAtStart : MonoBehaviour {

	void Start () {
        GetComponent<AutoType>().StartTyping();
	}
	

	void Update () {
	
	}
}
