using UnityEngine;

public class OsteoScans : DiseaseScan
{
    //Declarations
    public float graphPoint;
    /// <summary>
    /// Regular and osteo x positions; CreateGoodScanPoint branches on each index.
    /// </summary>
    private int[] OSTEOPOINTS = new int[]
    {
        970, //normal
        1100, //osteo
        1265, //normal
        1656 //osteo
    };

    public WMG_Series graphPointSet;

	public MaterialColourLerp scannerColour;
	public bool input;

	public WMG_Series badScanSet;
    public HeartRateVariance heartRate;

	//Handle clicks outside the trigger box and impatient clicks
	protected override void Update () 
	{
		base.Update ();
		
        if (!bedMovement.moved && !CoreValues.ValueManager.MenuOpen)
        {
		    //if any input is detected and the scan is not on cooldown and not inTriggerBox for given amount of time
		    if (Input.GetMouseButtonDown(0) && Time.time > nextScan && !inTriggerBox && !CheckOtherDiseasesForTrigger() && !scannerLocked)
		    {
                CreateNoisePoint();
				
                nextScan = Time.time + CoreValues.ValueManager.GetScanPenalty;

				scannerColour.ChangeColour(CoreValues.ValueManager.GetScanPenalty);
		    }
            else if (Input.GetMouseButtonDown(0) && Time.time >= nextScan && inTriggerBox)
            {
                input = true;
            }
		    //if user is being impatient
		    else if (Input.GetMouseButtonDown(0) && Time.time < nextScan)
		    {
				nextScan = Time.time + scanRate;
				scannerColour.ChangeColour(scanRate);
		    }
        }
	}
	
	//Create a noise point with a random y-value at one of the osteoporosis x-points plus the error variance
	protected override void CreateNoisePoint()
	{
        int buildingX = OSTEOPOINTS[UnityEngine.Random.Range(0, OSTEOPOINTS.Length)] + CoreValues.ValueManager.GetErrorXVariance;
		// Random.Range with ints excludes the maximum, so y runs from 1 to 19.
		graphPoint = UnityEngine.Random.Range( 1, 20); //random y value

		if (onTraining)
		{
			CreateGraphPoint(buildingX, graphPoint, badScanSet, "bad");
		}
		else
		{
			CreateGraphPoint(buildingX, graphPoint, graphPointSet, "bad");
		}

        heartRate.IncreaseHeartRate();
	}

    //What should happen when player gets a scan right
    protected override void CreateGoodScanPoint()
    {
        int buildingX = OSTEOPOINTS[UnityEngine.Random.Range(0, OSTEOPOINTS.Length)]; //grab a random X value from the array OSTEOPOINTS
        bool hasOsteo = DoesPatientHaveOsteo();

        //Set values so that they seem like scans

        //normal 
        if (buildingX == OSTEOPOINTS[0])
        {
            if(hasOsteo)
            {
                // Integer ranges exclude the top value, e.g. Range(10, 16) yields 10 to 15.
                graphPoint = UnityEngine.Random.Range(10, 16);
            }
            
            else
            {
                graphPoint = UnityEngine.Random.Range(17, 21);
            }
        }
        //Osteo - no osteo
        else if (buildingX == OSTEOPOINTS[1])
        {
            if (hasOsteo)
            {
                // Both branches use the same range, so this bar does not separate osteo from
                // non-osteo patients.
                graphPoint = UnityEngine.Random.Range(15, 20);
            }
            else
            {
                graphPoint = UnityEngine.Random.Range(15, 20);
            }
        }
        //normal
        else if (buildingX == OSTEOPOINTS[2])
        {
            if (hasOsteo)
            {
                graphPoint = UnityEngine.Random.Range(4, 8);
            }
            else
            {
                graphPoint = UnityEngine.Random.Range(5, 11);
            }
        }
        //Osteo
        else if (buildingX == OSTEOPOINTS[3])
        {
            if (hasOsteo)
            {
                // Osteo values from 2 to 4 against 3 to 7 for healthy patients.
                graphPoint = UnityEngine.Random.Range(2, 5);
            }
            else
            {
                graphPoint = UnityEngine.Random.Range(3, 8);
            }
        }
        
        // Jitter is added only after the branch checks, because they need the exact array values.
        buildingX += CoreValues.ValueManager.CreateXCoOrdVariance;
        CreateGraphPoint(buildingX, graphPoint, graphPointSet, "good");
    }

    protected override void CreateGraphPoint(float x, float y, WMG_Series graphSet, string sound)
    {
        if (GraphIsAvailable == false)
        {
            return;
        }

        if (!aim.activeSelf)
        {
            return;
        }

        if (!scannerLocked)
        {
            PlayAudio(sound);
            graphSet.pointValues.Add(new Vector2(x, y));
            graphSet.CreateOrDeleteSpritesBasedOnPointValues();
            // Stores the written series so ClearLastPoint can remove from it.
            currentPatient.graphPoints = graphSet;
        }
    }

    public virtual void OnTriggerStay2D(Collider2D other)
    {
        base.OnTriggerStay2D(other);

        //if player is not being impatient with the scanner and has entered the trigger box
        if (input == true && exited == true)
        {
			nextScan = Time.time + scanRate;

            if (!CheckIfCreateNoisePoint())
            {
                CreateGoodScanPoint();
            }
            else
            {
                CreateNoisePoint();
            }

            exited = false;
			scannerColour.ChangeColour(scanRate);
			input = false;
        }
        //Player is being impatient, apply penalty
        else if (input == true && exited == false)
        {
			penalisedScanRate += CoreValues.ValueManager.GetScanPenalty;
			nextScan = Time.time + penalisedScanRate;

            if (!CheckIfCreateNoisePoint())
            {
                CreateGoodScanPoint();
            }
            else
            {
                CreateNoisePoint();
            }

            exited = false;
			scannerColour.ChangeColour(penalisedScanRate);
			input = false;
        }
    }

    //if player clicked but have exited the box, will reset the scan pause.
    public virtual void OnTriggerExit2D(Collider2D other)
    {
        base.OnTriggerExit2D(other);

        // A pending click whose laser left before resolving is treated as a miss.
        if (input == true)
        {
			nextScan = Time.time + scanRate;
			CreateNoisePoint();
			scannerColour.ChangeColour(scanRate);

            input = false;
        }
    }
}
