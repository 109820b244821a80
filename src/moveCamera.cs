using UnityEngine;

public class moveCamera : MonoBehaviour {

	public float speed = 3.0f;
	float startTime;
	float journeyLength;

	bool moved;

	Vector3 startPosition;
	Vector3 endPosition;

	//The postion that the camera is going to move to
	//this will occur if there are more than 3 patients
	float cameraEndPosition = 26;

	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		//testing purposes only
		if (Input.GetKeyDown (KeyCode.Return)) 
		{
			Movement();
		}

		if (moved) 
		{
			float distCovered = (Time.time - startTime) * speed;
			// Lerp clamps this fraction to 1, so the camera stops at the end point. Moving from x
			// 0 to 26 at speed 3 takes about 8.7 seconds.
			float fracJourney = journeyLength > 0 ? distCovered / journeyLength : 1;
			transform.position = Vector3.Lerp(startPosition, endPosition, fracJourney);
			Debug.Log("moved started");
		}
	}


	void Movement()
	{
		startTime = Time.time;
		startPosition = transform.position;
		endPosition = new Vector3 (cameraEndPosition, transform.position.y, transform.position.z);

		journeyLength = Vector3.Distance (startPosition, endPosition);

		moved = true;
	}

}
