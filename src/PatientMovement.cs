using UnityEngine;

public class PatientMovement : MonoBehaviour {

    public float offScreen = -11;
    public float onScreen = -2.2f;
    public float speed = 3;

    private Vector2 endPosition;
    private Vector2 startPosition;

    private float startTime;
    private float journeyLength;

    //only used so that position will not update when position is jumping to the new spot
    public bool moved = false;
    
    public void Movement ()
    {
        startTime = Time.time;
        //short if/else statement to decide which position the patient must move to based on its current position
        if (transform.position.x == offScreen)
        {
            startPosition = transform.position;
            endPosition = new Vector2(onScreen, transform.position.y);
        }
        else
        {
            startPosition = transform.position;
            endPosition = new Vector2(offScreen, transform.position.y);
        }
        // Zero when start and end match, which makes the fraction in Update infinite or NaN.
        journeyLength = Vector2.Distance(startPosition, endPosition);
        moved = true;
    }

    void Update()
    {
        //calculations for the new position that the patient will move to each update
        float distanceCovered = (Time.time - startTime) * speed;
        // Not clamped; past 1 the Lerp holds at endPosition, since Vector2.Lerp clamps. Example:
        // speed 3 over 8.8 units takes about 2.9 seconds.
        float fractionOfJourney = distanceCovered / journeyLength;
        if (moved)
        {
            transform.position = Vector2.Lerp(startPosition, endPosition, fractionOfJourney);
        }
    }
}
