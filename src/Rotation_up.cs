using UnityEngine;

/// <summary>
/// ExecuteInEditMode makes it spin in the editor too, at 9 degrees per second.
/// </summary>
[ExecuteInEditMode()]
public class Rotation_up : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	    transform.Rotate(Vector3.up * (Time.deltaTime * 9));
	}
}
