/*
 * Sets GUI.depth to 100 on every GUI pass and draws nothing itself.
 */
using UnityEngine;

public class Bring3DTextToFront : MonoBehaviour {

	void Start () {
	
	}
	

	void Update () {
	
	}

    void OnGUI() {
        GUI.depth = 100;
    }
}
