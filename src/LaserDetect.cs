using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Only looks up the Player Stats object on wake; none of the fields below are read in this class.
/// </summary>
public class LaserDetect : MonoBehaviour 
{
	//Checks
	private bool correctScan;
	
	//Objects
	private GameObject points;
	private Patient patient;

	//Instance variables
	private int xCoord;	//X coord used to create the graph spike
	/// <summary>
	/// Comments on fields describe intent only; nothing in this class sets or reads them.
	/// </summary>
	private int random;	//random number to test for noisePoint be dispensed
	private float graphPoint; //y-coord of the point
	public float scanRate;	//rate the user is allowed to verifyer (seconds)
	private float penalisedScanRate;
	public float nextScan;  //Used to keep track of next time scanner needs to be reenabled
	private bool isOsteoPoint;
    public float scanPenalty; //Hold the length of the scan penalty
    private bool inTriggerBox;
    private PlayerStats playerStats;
    public bool osteo; //Variables to tell the scanValidator which scans
    public bool breast; //are colliding
    public bool healthy;
    public bool needsLifestyleAdvice;
    public double noise;
    private GameObject playerStatsObjTemp;
    private DayController moveCam; //instance of DayController used to move camera between day or
    private bool endOfDay; //Player chooses to end day - bool used to signal to camera to move (by playerInput)
    private GameObject scannerPosition; //Instance of scanner/laser
    private GameObject bed; //Instance of bed
    private bool scannerLocked; //tells script if scanner is locked or not
    public bool lastPatientDone;
	private float noiseLevelCheck;
    public List<string> patientConditions;
    private bool patientHistoryIsHidden;
    private bool GraphIsHidden;
    public AudioClip goodScan;
    public AudioClip badScan;

    /// <summary>
    /// Local level values are not kept in sync with CoreValues.
    /// </summary>
    private int levelBreastCancerAppears = 3;
    private int currentLevel = 1;
	
	//Initialisations
	public void Awake()
	{
        playerStatsObjTemp = GameObject.Find("Player Stats");
	}
}
