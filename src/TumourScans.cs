/*
 * Handles mouse clicks on the scanner for a tumour disease, turning each click into a good or
 * noisy scan point depending on the trigger state and the cooldown. Update reads the click and,
 * inside the trigger, only sets input. The trigger stay and exit callbacks then act on input: they
 * choose a good or noisy point, set nextScan and restart the scanner colour timer. A click during
 * the cooldown restarts the wait with scanRate.
 */
using UnityEngine;

public class TumourScans : DiseaseScan                           
{
    public FalseColourImageScanning colourScanner;
    public RandomFSCOrder randomFSCOrder;
    public int index;
    int level;

    public bool hasCancer;
    public bool hscHIV;
    

    public MaterialColourLerp scannerColour;

    public bool input = false;

    public HeartRateVariance heartRate;

    void Start ()
    {
        base.Start();
        level = playerStats.level;
    }

    protected override void Update()
    {
        base.Update();
        // Clicks are ignored while the bed is moving or a menu is open.
        if (bedMovement.moved == false && CoreValues.ValueManager.MenuOpen == false)
        {
            // A click outside every disease trigger is a bad scan and sets the scan penalty as the
            // cooldown.
            if (Input.GetMouseButtonDown(0) && Time.time > nextScan && inTriggerBox == false && CheckOtherDiseasesForTrigger() == false && scannerLocked == false)
            {
                CreateNoisePoint();
                nextScan = Time.time + CoreValues.ValueManager.GetScanPenalty;
                scannerColour.ChangeColour(CoreValues.ValueManager.GetScanPenalty);
            }
            else if (Input.GetMouseButtonDown(0) && Time.time >= nextScan && inTriggerBox == true)
            {
                // This only flags the click, and OnTriggerStay2D or OnTriggerExit2D acts on it.
                input = true;
            }
            else if (Input.GetMouseButtonDown(0) && Time.time < nextScan)
            {
                // Clicking before the cooldown ends restarts the wait from now instead of adding a
                // penalty.
                nextScan = Time.time + scanRate;
                scannerColour.ChangeColour(scanRate);
            }
        }
    }

    //These overridden methods are used if this object is the one that detects the player clicking
    protected override void CreateNoisePoint()
    {
        PlayAudio("bad");

        colourScanner.BadScan();
        heartRate.IncreaseHeartRate();
    }

    protected override void CreateGoodScanPoint()
    {
        PlayAudio("good");

        if (hasCancer == true)
        {
            colourScanner.GoodScan(true, true);
        }
        else
        {
            colourScanner.GoodScan(false, true);
        }
        // From the HIV level on, GoodScan is called a second time with true as the first argument,
        // whatever hasCancer is.
        if (level >= CoreValues.ValueManager.GetLevelHIVAppears)
        {
            colourScanner.GoodScan(true, false);
        }
    }

    public virtual void OnTriggerStay2D(Collider2D other)
    {
        base.OnTriggerStay2D(other);

        //These two methods determines whether a good scan point has been created or not e.i. the point is black or some noise is found and the point is noisy
        if (input == true && exited == true)
        {
            nextScan = Time.time + scanRate;
            CreateGoodScanPoint();
            exited = false;
            scannerColour.ChangeColour(scanRate);
            input = false;
        }
        else if(input == true && exited == false)
        {
            // While exited is false, each click adds the penalty again, so the wait keeps growing.
            penalisedScanRate += CoreValues.ValueManager.GetScanPenalty;
            nextScan = Time.time + penalisedScanRate;
            if (CheckIfCreateNoisePoint() == false)
                CreateGoodScanPoint();
            else
                CreateNoisePoint();
            exited = false;
            scannerColour.ChangeColour(penalisedScanRate);
            input = false;
        }
    }

    public virtual void OnTriggerExit2D(Collider2D other)
    {
        base.OnTriggerExit2D(other);
        if (input == true)
        {
            // Leaving the trigger with a pending click counts as a bad scan.
            nextScan = Time.time + scanRate;
            CreateNoisePoint();
            scannerColour.ChangeColour(scanRate);
            input = false;
        }
    }
}
