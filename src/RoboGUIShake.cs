/*
 * Pulses the object's scale on each left mouse press. Scale snaps to 0.1 on every axis, grows
 * along x (or along z when zAxis is set) to a random size between the two limits, then shrinks
 * back. Update runs this as two phases flagged by moveIn and moveOut, each timed from startTime,
 * and SetHack lets other code retune the limits, speed and moveAmountChange at runtime.
 */
using UnityEngine;
public class RoboGUIShake : MonoBehaviour
{
    private Vector3 currentPosition;
    private Vector3 endPosition;
    private float moveAmount;
    public float speed;
    private bool moveIn;
    private bool moveOut;
    private float startTime;
    private float range;

    public float lowerChangelimit = 0.15f, upperChangeLimit = 0.25f;

    public bool zAxis;
    public float moveAmountChange = 2f;

	void Start ()
    {
        currentPosition = new Vector3(0, 0, 0);

    }

    void StartMovement()
    {
        moveAmount = Random.Range(-moveAmountChange, moveAmountChange);

        endPosition = new Vector3(currentPosition.x + moveAmount, 0, 0);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Mouse0))
        {
            float newScale = Random.Range(lowerChangelimit, upperChangeLimit);

            // Despite their names, currentPosition and endPosition hold scales here. A new press
            // restarts the pulse from this base even in the middle of an animation.
            currentPosition = new Vector3(0.1f, 0.1f, 0.1f);

            if (zAxis)
                endPosition = new Vector3(0.1f, 0.1f, newScale);
            else
                endPosition = new Vector3(newScale, 0.1f, 0.1f);

            startTime = Time.time;

            // Speed is in scale units per second, so the lerp fraction is elapsed distance over
            // range. For example, newScale 0.2 gives a range of 0.1, and at speed 1 the grow phase
            // takes 0.1 seconds.
            range = Vector3.Distance(currentPosition, endPosition);

            moveIn = true;
            moveOut = false;
        }

        if (moveIn)
        {
            float distCovered = (Time.time - startTime) * speed;
            float fracJourney = distCovered / range;
            transform.localScale = Vector3.Lerp(currentPosition, endPosition, fracJourney);

            // Vector3.Lerp clamps its fraction to 1, so the scale lands on the target and this
            // check fires. startTime is reset so the shrink phase is timed from zero.
            if (transform.localScale == endPosition)
            {
                startTime = Time.time;
                moveIn = false;
                moveOut = true;
            }
        }

        if (moveOut)
        {
            float distCovered = (Time.time - startTime) * speed;
            range = Vector3.Distance(endPosition, currentPosition);
            float fracJourney = distCovered / range;
            transform.localScale = Vector3.Lerp(endPosition, currentPosition, fracJourney);

            if (transform.localScale == currentPosition)
            {
                moveOut = false;
            }
        }
    }

    public void SetHack(float lowerLimit, float upperLimit, float speedChanged, float moveAmountChanged)
    {
        lowerChangelimit = lowerLimit;
        upperChangeLimit = upperLimit;
        speed = speedChanged;
        moveAmountChange = moveAmountChanged;
    }


    void MakeMovement(Vector3 start, Vector3 end)
    {
        transform.position = Vector3.MoveTowards(start, end, Time.smoothDeltaTime * speed);


        if(transform.position == end)
        {
            if(moveOut)
            {
                moveOut = false;
            }
            if(moveIn)
            {
                moveIn = false;
                moveOut = true;
            }
        }
    }
}
