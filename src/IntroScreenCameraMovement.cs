using UnityEngine;

public class IntroScreenCameraMovement : MonoBehaviour 
{
    public float offScreen = 10.2f;
    public float speed = 3f;

    private Vector3 endPosition;
    private Vector3 startPosition;
    private float startTime;
    private float journeyLength;
    private bool moved;

    // Use this for initialization
    void Start () 
    {
	   moved = false;    
    }
	
	// Update is called once per frame
	void Update () 
    {
        if (Input.anyKeyDown && moved == false) 
        {
            Movement();
        }

        // On the first press this block also runs in the same frame, but the camera has not
        // reached offScreen yet, so it only loads on a later press.
        if (Input.anyKeyDown && moved == true) 
        {
            // Vector3.Lerp clamps the fraction to 1, so the camera ends exactly at offScreen and
            // this equality can hold.
            if (transform.position.y == offScreen)
                Application.LoadLevel("TreatmentRoomIntro");
        }

        if (moved == true) 
        {
            // From y 0 to 10.2 at speed 3, the move takes 3.4 seconds.
            float distCovered = (Time.time - startTime) * speed;

            float fracJourney = distCovered / journeyLength;

            transform.position = Vector3.Lerp(startPosition, endPosition, fracJourney);
        } 
    }

    void Movement()
    {
        //moves the camera so the only the buttons are on the screen.. using lerp in update
        startTime = Time.time;
        startPosition = transform.position;
        endPosition = new Vector3(transform.position.x, offScreen, transform.position.z);
        journeyLength = Vector3.Distance(startPosition, endPosition);

        moved = true;
    }
}
