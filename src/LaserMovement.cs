using UnityEngine;

/// <summary>
/// Moves the laser toward the mouse at a capped speed and decides where the aim and cursor show.
/// </summary>
public class LaserMovement : MonoBehaviour 
{
    //Declarations
    private float speed; //Speed that the script will inherent from the design table
    private Vector2 targetPos; //Desired position for the laser
    public GameObject aim; //The crosshair which moved by the player
    public bool locked; //Used to determine whether the laser or crosshair is being used/not shown
    public bool reverse;
    public MaterialColourLerp lerpColour; //Colour script

    private float[] speeds = new float[10]; //Previous speeds taken to see if scan was inacurate
    private Vector3 oldPos; //Grab the old mouse position
    private int counter = 0; //counter for the speed array
    private bool scanError = false;
    private PlayerStats playerStats;

    //Grab the speed from the playerStats script
	void Awake () 
    {
        playerStats = GameObject.Find("Player Stats").GetComponent<PlayerStats>();
        HideLockCursor(true, false);

        bool skipHacker = playerStats.skipHackerLevel;
        // The hack applies only on its set level, and only when the player has neither skipped it
        // nor sided with Teo.
        if (playerStats.level == CoreValues.ValueManager.GET_LEVELSWITHTEOHACKSROBOSPEED && !skipHacker && !playerStats.sideWithTeo)
        {
            GetComponent<TeoRoboGuiHack>().SetTeoHack();
        }
	}

    private void HideLockCursor(bool locked, bool show)
    {
        Screen.lockCursor = locked;
        Screen.showCursor = show;
    }

    void Start()
    {
        targetPos = transform.position; //Set laser's initial position to the center of the screen
        speed = playerStats.scannerSpeed; //Speed is set in the pre-level editor
        locked = true; //Begin locked so player cannot move the laser / crosshair until they have clicked
        // On the reversed level the mouse x and y are swapped, so horizontal mouse motion moves
        // the laser vertically.
        reverse = playerStats.level == CoreValues.ValueManager.GetLevelRoboGUIReversed;

        // The z component holds the time, not depth; oldPos is not read.
        oldPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, Time.time);
    }
	
	// Update is called once per frame
	void Update () 
    {         
        // A left click in the room unlocks the laser, except while the diagnosis guide is open.
        if (Input.GetMouseButtonDown(0) && !GameObject.Find("Diagnosis Guide").GetComponent<NewShowDiagGuideInTreatmentRoom>().onDiagnosisGuide) locked = false;
        if (locked == true || CoreValues.ValueManager.MenuOpen) //if laser is locked or a menu is open
        {
            //Move laser to bed position
            transform.position= new Vector3(-0.5f, 1.5f, 0f);   
        }
        else
        {
            //Unlock and hide the cursor
            HideLockCursor(false, false);
			
            //Sets a target position for the laser to move towards
            //based on the location of the mouse.
			targetPos = reverse == false ? new Vector2(Input.mousePosition.x, Input.mousePosition.y) : new Vector2(Input.mousePosition.y, Input.mousePosition.x);
            // Only x and y are filled in, so the screen point has depth 0, which relies on an
            // orthographic camera.
            targetPos = Camera.main.ScreenToWorldPoint(targetPos); //creates a target in the scene.
            // speed is in world units per second, so movement is the same at any frame rate.
            transform.position = Vector2.MoveTowards(transform.position, targetPos, speed * Time.deltaTime); //allows for slow movement because I felt it looked cool.
            
            //Simple if chain, just to make sure the cursor is hidden everywhere except
            //under the PatientInformation
            if (transform.position.y > 0.8f && transform.position.x < 2f) //Top of the bed, edge of the window - this is the scanning area..ish
            {
                //Player cannot interact with the display
                HideLockCursor(false, false);
                
                //Reveal laser
                aim.SetActive(true);
            }
            else if (transform.position.y > 1f && transform.position.x > 2.5f) //under the PatientInformation
            {
                //Player can interact with the PatientInformation display
                HideLockCursor(false, true);
                
                //Hide laser
                aim.SetActive(false);
            }
            else //anywhere else
            {
                HideLockCursor(false, false);
                
                //Hide laser
                aim.SetActive(false);
            }//End else
         } //End lockedscanner else
	}//End update method
		
	//External script checks this to check if user scanned within certain speed
	public bool returnScanError()
	{
		// scanError is never set to true here, so this currently always returns false.
		return scanError;
	}
}
