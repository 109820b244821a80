/*
 * Slides a patient bed between an off-screen x of -11 and an on-screen x, and drives the patient
 * cycle. Movement picks the direction from the current x and starts the slide; Update then steps
 * the bed each frame through MakeMovement until it lands. Arriving on screen replaces the patient.
 * Leaving either brings the next patient back after a two-second wait or ends the day.
 */
using UnityEngine;
using System.Collections;

public class BedMovement : MonoBehaviour {

    private float offScreen=-11;     // position for off screen
    public float onScreen=-2.2f;     // position for on screen
	private Vector3 endPosition;     // target position
    private Vector2 startPosition;
    private float speed;             // speed the bed moves
    private float startTime;         // time it starts the movement
    private float journeyLength;     // distance for the bed to travel
    public bool moved;               // if bed has moved or not
    private CoreValues.ValueManager valueManager;
    public HeartRateVariance scale;
    public DisplayConsolePages treatmentRoomText;
    public DayController dayController;    
    public bool patientDiagnosed;
    public AudioClip bedStart, bedLoop, bedEnd;
    public CurrentPatient currentPatient;
    private int nextPatientDelay=2;

	void Start () {
        speed = GameObject.Find("Player Stats").GetComponent<PlayerStats>().bedMovementSpeed;
    }

    /// <summary>
    /// The x test is exact, which works because MoveTowards ends exactly on its target; the bed
    /// must start at exactly -11 for the first call to bring it on.
    /// </summary>
    public void Movement(){
        if (transform.position.x == offScreen) {
            endPosition = new Vector3(onScreen, transform.position.y, transform.position.z);
            patientDiagnosed = false;

            scale.PatientArrives();
            treatmentRoomText.displayInitialPage();
            StartCoroutine(DestroyOld());
        }
        else {
            endPosition = new Vector3(offScreen, transform.position.y, transform.position.z);
            patientDiagnosed = true;
            scale.PatientLeaves();            
            if (dayController.endOfDay==false) {
                // The return trip is another Movement call. The bed has to reach offScreen within
                // the two-second wait, or the exact x test fails and it is sent off-screen again.
                StartCoroutine(delayForNextPatient());
            }
            else {
                dayController.RunEndOfDay();
            }
        }
        moved = true;
        if (bedStart != null) {
            audio.PlayOneShot(bedStart);    
        }        
    }
	   
	void MakeMovement () {
        if (bedLoop != null && !audio.isPlaying) {
            audio.clip = bedLoop;
            audio.loop = true;
            audio.Play();
        }
        // Each frame moves at most smoothDeltaTime × speed, e.g. speed 5 at 0.02 s per frame is
        // 0.1 units, so the 8.8-unit trip from -11 to -2.2 takes about 88 frames.
        transform.position = Vector3.MoveTowards(transform.position, endPosition, Time.smoothDeltaTime * speed);
        if (transform.position == endPosition) {
           moved = false;
           audio.Stop();
           audio.PlayOneShot(bedEnd); 
        }
    }
    
    void Update() {
        if (moved == true) {
           MakeMovement();
        }
    }

    /// <summary>
    /// Both calls run in the coroutine's first step, before it yields.
    /// </summary>
    IEnumerator DestroyOld() {
        currentPatient.DestroyPatientAppearance();
        currentPatient.CreateNewPatient();
        yield return 0;
    }

    IEnumerator delayForNextPatient(){
        yield return new WaitForSeconds(nextPatientDelay);
        Movement();
    }
}
