/*
 * Glucose scanner region. A click inside the trigger sets input, and the next trigger stay turns
 * it into a good or a noise point; clicks outside or during cooldown add noise or restart the
 * cooldown. Good points sit at a peak x of 1200 or a trough x of 1549, with heights built from
 * glucosePeakY, which CurrentPatient resets per patient through CreateGlucoseYValue. Each drawn
 * point also stores its series on CurrentPatient.graphPoints for ClearLastPoint.
 */
using UnityEngine;

public class GlucoseScans : DiseaseScan 
{
    //Declarations
    public float graphPoint;
    private int[] GLUCOSEPOINTS = new int[]
    {
        1200, //peak
        1549 //trough
    };

    public WMG_Series graphPointSet;
    private int glucosePeakY;

    public MaterialColourLerp scannerColour;
    public bool input;

	public WMG_Series badScanSet;
    public HeartRateVariance heartRate;

    protected override void Update()
    {
        base.Update();

        if (!bedMovement.moved && !CoreValues.ValueManager.MenuOpen)
        {
            //if input is detected and no x-rays for given amount fo time and not in the trigger box 
            if (Input.GetMouseButtonDown(0) && Time.time >= nextScan && !inTriggerBox && !CheckOtherDiseasesForTrigger() && !scannerLocked)
            {
                CreateNoisePoint();

                nextScan = Time.time + CoreValues.ValueManager.GetScanPenalty;

				scannerColour.ChangeColour (CoreValues.ValueManager.GetScanPenalty);
            }
            else if (Input.GetMouseButtonDown(0) && Time.time >= nextScan && inTriggerBox)
            {
                // Inside the region the click only sets input; OnTriggerStay2D draws the point.
                input = true;
            }
            //if user is impatient
            else if (Input.GetMouseButtonDown(0) && Time.time < nextScan)
            {
				// Clicking during cooldown restarts it at the full scanRate.
				nextScan = Time.time + scanRate;
				scannerColour.ChangeColour (scanRate);
            }
        }
    }

    protected override void CreateNoisePoint()
    {
        // Noise x is 1200 or 1549 plus GetErrorXVariance; y comes from the int range 1–19.
        int buildingX = GLUCOSEPOINTS[UnityEngine.Random.Range(0, GLUCOSEPOINTS.Length)] + CoreValues.ValueManager.GetErrorXVariance;
        graphPoint = UnityEngine.Random.Range(1, 20);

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
        int buildingX = GLUCOSEPOINTS[UnityEngine.Random.Range(0, GLUCOSEPOINTS.Length)];

        int troughMod = 0;
        bool hasDiabetes = DoesPatientHaveDiabetes();

        if (hasDiabetes)
        {
            // With glucosePeakY 10, a diabetic trough is 5 (integer division) and a healthy one
            // 13; adding Range(-1, 2), which gives -1 to 1, makes the peak 9–11 and the trough 4–6
            // or 12–14.
            troughMod = glucosePeakY / 2;
        }
        else
        {
            troughMod = glucosePeakY + 3;
        }

        //peak
        if (buildingX == 1200)
        {
            graphPoint = glucosePeakY + UnityEngine.Random.Range(-1, 2);
        }                   
        //trough
        else if (buildingX == 1549)
        {
            graphPoint = troughMod + UnityEngine.Random.Range(-1, 2);
        }

        // The variance is added only after the peak and trough tests, which need the raw x.
        buildingX += CoreValues.ValueManager.GetBreastXCoOrdVariance;
        CreateGraphPoint(buildingX, graphPoint, graphPointSet, "good");
    }

	public void CreateGlucoseYValue()
	{
        // Gives an integer from 6 to 15.
        glucosePeakY = UnityEngine.Random.Range(6, 16);
	}

    /// <summary>
    /// Unlike the base version this skips the MenuOpen check and records graphSet on
    /// CurrentPatient.graphPoints.
    /// </summary>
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
			graphSet.pointValues.Add (new Vector2 (x, y));
			graphSet.CreateOrDeleteSpritesBasedOnPointValues();
            currentPatient.graphPoints = graphSet;
		}	
	}
	
	// What happens when the patient is clicked by the laser
    public virtual void OnTriggerStay2D(Collider2D other)
    {
        base.OnTriggerStay2D(other);

        //if player is not being impatient with the scanner and has entered the trigger box
        if (input == true && exited == true)
        {
			// The first click since entering gets the plain scanRate cooldown.
			nextScan = Time.time + scanRate;

			if (!CheckIfCreateNoisePoint())
			{
				CreateGoodScanPoint();
			}
			else
			{
				CreateNoisePoint ();
			}

            exited = false;
			scannerColour.ChangeColour (scanRate);
			input = false;
        }
        //Player is being impatient, apply penalty
        else if (input == true && exited == false)
        {
			// Repeated clicks without leaving grow the cooldown: with a penalty of 2 the next is 2
			// s, then 4 s, until leaving resets it to 0.
			penalisedScanRate += CoreValues.ValueManager.GetScanPenalty;
			nextScan = Time.time + penalisedScanRate;

			if (!CheckIfCreateNoisePoint())
			{
				CreateGoodScanPoint();
			}
			else
			{
				CreateNoisePoint ();
			}
			
            exited = false;
			scannerColour.ChangeColour (penalisedScanRate);
			input = false;
        }
    }

    //if player clicked but have exited the box, will reset the scan pause.
    public virtual void OnTriggerExit2D(Collider2D other)
    {
        base.OnTriggerExit2D(other);

        // Leaving with a click still pending counts it as a noise point.
        if (input == true)
        {
			nextScan = Time.time + scanRate;
			CreateNoisePoint();
			scannerColour.ChangeColour (scanRate);

            input = false;
        }
    }
}
