using UnityEngine;

/// <summary>
/// Spins the object around its forward axis at 9 degrees per second.
/// </summary>
public class Rotation_forward : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	    transform.Rotate(Vector3.forward * (Time.deltaTime * 9));
	}
}
