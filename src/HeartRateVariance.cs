using UnityEngine;

/// <summary>
/// The heart monitor's reading: a resting rate is drawn when a patient arrives, every bad scan
/// raises it, and it shows "--" while the bed is empty.
/// Scene: on an object with a TextMesh; wire it as BedMovement.scale and as heartRate on each
/// scanner (OsteoScans, BreastScans, GlucoseScans, TumourScans).
/// </summary>
public class HeartRateVariance : MonoBehaviour {

    public int minRate = 60;
    public int maxRate = 90;
    public int increase = 8;

    private int rate;

    public void PatientArrives () {
        rate = Random.Range(minRate, maxRate);
        ShowRate();
    }

    public void PatientLeaves () {
        rate = 0;
        GetComponent<TextMesh>().text = "-- bpm";
    }

    public void IncreaseHeartRate () {
        rate += increase;
        ShowRate();
    }

    private void ShowRate () {
        GetComponent<TextMesh>().text = rate + " bpm";
    }
}
