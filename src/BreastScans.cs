using UnityEngine;

/// <summary>
/// Scanner for breast patients that plots readings at five fixed x positions, adding noise points
/// for mistimed or misplaced clicks.
/// </summary>
public class BreastScans : DiseaseScan
{

    public float graphPoint;
    public WMG_Series graphPointSet;
    public MaterialColourLerp scannerColour;
    public bool input;
    public HeartRateVariance heartRate;
    /// <summary>
    /// The five x positions plotted; Random.Range(0, 5) picks an index 0 to 4 since the int maximum
    /// is exclusive.
    /// </summary>
    private int[] BREASTPOINTS = { 1090, 1265, 1303, 1445, 1656 };

    // Update is called once per frame
    protected override void Update()
    {
        base.Update();
        if (!bedMovement.moved && !CoreValues.ValueManager.MenuOpen)
        {
            // A click outside any trigger after the cooldown makes a noise point and adds the scan
            // penalty to the cooldown.
            if (Input.GetMouseButtonDown(0) && nextScan < Time.time && !inTriggerBox && !CheckOtherDiseasesForTrigger() && !scannerLocked)
            {
                CreateNoisePoint();
                //reset the time till next scan. otherwise player will be able to spam points
                nextScan = Time.time + CoreValues.ValueManager.GetScanPenalty;
                scannerColour.ChangeColour(CoreValues.ValueManager.GetScanPenalty); ;
            }
            else if (Input.GetMouseButtonDown(0) && nextScan <= Time.time && inTriggerBox)
            {
                // Inside a trigger the click is only flagged; OnTriggerStay2D does the scan.
                input = true;
            }
            else if (Input.GetMouseButtonDown(0) && nextScan > Time.time)
            {
                // Clicking during cooldown restarts it, so spamming delays the next scan.
                nextScan = Time.time + scanRate;
                scannerColour.ChangeColour(scanRate);
            }
        }
    }//end void Update ()

    protected override void CreateNoisePoint()
    {
        int NoisePoint;
        NoisePoint = BREASTPOINTS[Random.Range(0, 5)] + CoreValues.ValueManager.GetErrorXVariance; //create point with error variance;
        // Int overload, so the noise height is a whole number from 1 to 19.
        graphPoint = Random.Range(1, 20);
        CreateGraphPoint(NoisePoint, graphPoint, graphPointSet, "bad");
        heartRate.IncreaseHeartRate();
    }

    /// <summary>
    /// Create the good scan points. Has the extra check for fibroid versions of the diseases
    /// and the whole pre-op chemotherapy check as well. If they both exists the good scan point creations changes quite alot more.
    /// </summary>
    protected override void CreateGoodScanPoint()
    {
        // Each y range below uses the int overload with an exclusive maximum; example
        // Random.Range(2, 5) gives 2, 3 or 4.
        int xValue = BREASTPOINTS[Random.Range(0, 5)];
        var hasBreastCancer = DoesPatientHaveBreast();
        var preOpChemoHolder = DoesPatientNeedPreOpChemo();
        //normal
        if (xValue == BREASTPOINTS[0])
        {
            if (hasBreastCancer)
            {
                //fibroid version
                graphPoint = Random.Range(2, 5);
            }
            else
            {
                //normal version
                graphPoint = Random.Range(2, 6);
            }//end iff if else
        }
        //fibroig
        if (xValue == BREASTPOINTS[1])
        {
            if (hasBreastCancer)
            {
                //fibroid version
                graphPoint = Random.Range(2, 4);
            }
            else
            {
                //normal
                graphPoint = Random.Range(2, 7);
            }//end iff if else
        }
        //breast cancer graph left
        if (xValue == BREASTPOINTS[2])
        {
            if (hasBreastCancer)
            {
                //fibroid version
                graphPoint = Random.Range(3, 6);
            }
            else
            {
                //normal
                graphPoint = Random.Range(5, 10);
            }
        }
        //breast cancer graph right
        if (xValue == BREASTPOINTS[3])
        {
            if (hasBreastCancer)
            {
                //fibroid version
                graphPoint = Random.Range(3, 7);
            }
            else
            {
                //normal
                graphPoint = Random.Range(3, 7);
            }
        }
        //vevere dysplasia
        if (xValue == BREASTPOINTS[4])
        {
            if (hasBreastCancer)
            {
                //fibroid version
                graphPoint = Random.Range(2, 4);
            }
            else
            {
                //normal
                graphPoint = Random.Range(2, 6);
            }
        }
        //create a certain modification if the patient needs has pre-op chemotherapy
        if (preOpChemoHolder)//chemotherapy != normal
        {
            // With pre-op chemo the last position is moved 20 to 59 units to a random side; the
            // second position never gets the variance.
            if (xValue == BREASTPOINTS[4])
            {
                var randomRight = Random.Range(0, 2);
                if (randomRight == 0)
                {
                    xValue += Random.Range(-60, -20);//0 = left section
                }
                else
                {
                    xValue += Random.Range(20, 60);//1 = right section
                }//end if else
            }//end if
            else if (xValue != BREASTPOINTS[1])
            {
                xValue += CoreValues.ValueManager.GetBreastXCoOrdVariance;
            }
        }
        else if (xValue != BREASTPOINTS[4])
        {
            xValue += CoreValues.ValueManager.GetBreastXCoOrdVariance;
        }//end if else
        CreateGraphPoint(xValue, graphPoint, graphPointSet, "good");//creat graphpoint
    }

    protected override void CreateGraphPoint(float x, float y, WMG_Series graphSet, string sound)
    {
        // Points are dropped silently while the graph is unavailable, the aim is inactive or the
        // scanner is locked.
        if (!GraphIsAvailable)
            return;
        if (!aim.activeSelf)
            return;

        if (!scannerLocked)
        {
            PlayAudio(sound);
            graphSet.pointValues.Add(new Vector2(x, y));
            graphSet.CreateOrDeleteSpritesBasedOnPointValues();
            currentPatient.graphPoints = graphSet;
        }
    }//end CreateGraphPoint()



    new public virtual void OnTriggerStay2D(Collider2D other)
    {
        base.OnTriggerStay2D(other);

        // Having left and re-entered the trigger gives the normal scan rate; scanning again
        // without leaving adds the penalty each time.
        if (input && exited)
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
        else if (input && !exited)
        {
			// penalisedScanRate only ever grows in this class, so repeated scans in place get
			// slower each time.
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

    new public virtual void OnTriggerExit2D(Collider2D other)
    {
        base.OnTriggerExit2D(other);

        // Leaving the trigger with a pending click turns it into a noise point.
        if (input)
        {
            nextScan = Time.time + scanRate;
            CreateNoisePoint();
            scannerColour.ChangeColour(scanRate);
            input = false;
        }
    }
}//end BreastScans
