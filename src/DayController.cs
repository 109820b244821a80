using UnityEngine;
using System.Collections;

/// <summary>
/// Runs the treatment-room day: sends the first patient in, says when the day is over, and ends it
/// by preparing the next day's emails and showing the summary.
/// Scene: one in the room (e.g. on "Day Controller"), and the bed's BedMovement.dayController points
/// to it. Wire bedMovement (the bed), laserMovement (the laser), summaryPanel (the inactive
/// SummaryTextAlternative panel) and timer (the room's Timer). "Player Stats" must exist.
/// </summary>
public class DayController : MonoBehaviour {

    public BedMovement bedMovement;
    public LaserMovement laserMovement;
    public GameObject summaryPanel;
    public Timer timer;
    /// <summary>
    /// Seconds after the scene starts before the first patient comes in. Every Start of the room
    /// (console pages, day targets) has run by then.
    /// </summary>
    public float firstPatientDelay = 1f;

    private PlayerStats playerStats;
    private bool dayOver;

    /// <summary>
    /// True from the very call in which the day's last patient is graded, because BedMovement reads
    /// it straight after the grading; also true once the timer has run out.
    /// </summary>
    public bool endOfDay {
        get { return playerStats.progressToNextLevel || timer.timeUp; }
    }

    void Awake () {
        playerStats = GameObject.Find("Player Stats").GetComponent<PlayerStats>();
    }

    void Start () {
        StartCoroutine(StartDay());
    }

    IEnumerator StartDay () {
        yield return new WaitForSeconds(firstPatientDelay);
        bedMovement.Movement();
    }

    void Update () {
        // When time runs out, the patient on the bed is sent away as soon as the bed stands still,
        // and the bed leaving ends the day.
        if (!dayOver && timer.timeUp && !bedMovement.patientDiagnosed && !bedMovement.moved) {
            bedMovement.Movement();
        }
        // A click would unlock the laser again; it stays locked under the summary.
        if (dayOver) {
            laserMovement.locked = true;
        }
    }

    /// <summary>
    /// Called by the bed when it leaves at the end of the day. Only the first call acts, so the
    /// emails for the next day are prepared exactly once.
    /// </summary>
    public void RunEndOfDay () {
        if (dayOver) {
            return;
        }
        dayOver = true;
        // Sets passedLevel and emailsReady, which the summary reads, so it runs before the summary
        // is shown.
        playerStats.PrepareEmailsForNextLevel();
        laserMovement.locked = true;
        summaryPanel.SetActive(true);
    }
}
