/*
 * Base for the scanner trigger regions. It reads player stats at Start, tracks whether the laser
 * is inside its 2D trigger and whether it has left, and adds a point with a sound only when the
 * aim is active, the graph is unlocked, no menu is open and the laser is unlocked. The condition
 * checks read the current patient's condition list, and CheckOtherDiseasesForTrigger lets one
 * region see whether the laser sits in a sibling region. Subclasses such as GlucoseScans supply
 * the click handling and the point creators.
 */
using UnityEngine;

public class DiseaseScan : MonoBehaviour 
{
	protected bool GraphIsAvailable;

	protected bool scannerLocked;
	protected bool inTriggerBox;
	protected bool exited;
	protected bool skipHack;
	protected PlayerStats playerStats;
	protected float nextScan;
	protected float penalisedScanRate;
	protected float scanRate;

	protected bool onTraining;

    public DiseaseScan[] diseaseTriggers;
	public LaserMovement laserMovement;
	public GameObject aim;
	public BedMovement bedMovement;
	public CurrentPatient currentPatient;
	public AudioClip goodScan;
	public AudioClip badScan;

	protected virtual void Start () 
	{
		playerStats = GameObject.Find("Player Stats").GetComponent<PlayerStats>();
		GraphIsAvailable = IsGraphAvailable();

		scanRate = playerStats.scanRate;

		// onTraining makes subclasses send noise points to a separate series below this level.
		if (playerStats.level < CoreValues.ValueManager.GetLevelWhenErrorPointsSameColour)
		{
			onTraining = true;
		}
		else
		{
			onTraining = false;
		}
	}

	protected virtual void Update () 
	{
        // Copied every frame so point creation sees the laser's current lock state.
        scannerLocked = laserMovement.locked;
	}

	protected virtual void CreateGraphPoint(float x, float y, WMG_Series graphSet, string sound)
	{
		//check if aim is active
		if (aim.activeSelf == false)
		{
			return;
		}

        if (!GraphIsAvailable)
        {
            return;
        }

		if (CoreValues.ValueManager.MenuOpen)
		{
			return;
		}

		// A locked laser gives neither sound nor point.
		if (!scannerLocked)
		{
			PlayAudio(sound);
			graphSet.pointValues.Add(new Vector2(x, y));
			graphSet.CreateOrDeleteSpritesBasedOnPointValues();
		}
	}

	protected virtual void CreateNoisePoint(){}
	protected virtual void CreateGoodScanPoint(){}

	protected bool IsGraphAvailable()
	{
		return playerStats.level >= CoreValues.ValueManager.GetLevelGraphIsAvailable;
	}

	protected virtual void OnTriggerEnter2D(Collider2D other)
	{
		inTriggerBox = true;
	}

	public virtual void OnTriggerStay2D(Collider2D other)
	{
		inTriggerBox = true;
	}

	public virtual void OnTriggerExit2D(Collider2D other)
	{
		inTriggerBox = false;
		// Leaving clears the accumulated penalty and sets exited, so the next click inside counts
		// as a fresh scan rather than an impatient repeat.
		penalisedScanRate = 0f;
		exited = true;
	}

	protected virtual bool DoesPatientHaveOsteo()
	{
		return currentPatient.currentPatient.patientConditions.Contains(CoreValues.ValueManager.GET_OSTEOPOROSIS);
	}

	protected virtual bool DoesPatientHaveBreast()
	{
		return currentPatient.currentPatient.patientConditions.Contains(CoreValues.ValueManager.GET_BREASTCANCER);
	}

	protected virtual bool DoesPatientHaveDiabetes()
	{
		return currentPatient.currentPatient.patientConditions.Contains(CoreValues.ValueManager.GET_DIABETES);
	}

	protected virtual bool DoesPatientNeedLifestyleAdvice()
	{
		return currentPatient.currentPatient.patientConditions.Contains(CoreValues.ValueManager.GET_LIFESTYLE_ADVICE);
	}

	protected virtual bool DoesPatientNeedPreOpChemo()
	{
		return currentPatient.currentPatient.patientConditions.Contains(CoreValues.ValueManager.GET_PREOPCHEMO);
	}
		
	protected virtual bool CheckIfCreateNoisePoint()
	{
		float randomFloat = UnityEngine.Random.Range(0f, 1f);
		// With scanNoiseCopy 0.2 about one scan in five becomes noise; since the float range
		// includes both ends, a value of 0 still turns a roll of exactly 0 into noise.
		return randomFloat <= playerStats.scanNoiseCopy;
	}

	protected virtual void PlayAudio(string s)
	{
		// Any string other than "bad" plays the good clip.
		if (s == "bad")
		{
			audio.PlayOneShot (badScan);
		}
		else
		{
			audio.PlayOneShot (goodScan);
		}
	}

    protected virtual bool CheckOtherDiseasesForTrigger()
    {
        // An empty diseaseTriggers array returns false.
        foreach (DiseaseScan dS in diseaseTriggers)
        {
            if (dS.inTriggerBox)
            {
                return true;
            }
        }

        return false;
    }
}
