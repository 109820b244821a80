using UnityEngine;

/// <summary>
/// The room's day timer: counts down in game time from the minutes the day's targets give and shows
/// the time left as "mm:ss". When it reaches zero, timeUp is set and DayController ends the day.
/// Scene: one per room, on an object with a TextMesh (e.g. "timer", shown from GetLevelTimerAppears
/// by HideUntilCertainLevel). The same Timer is wired into GetPlayerInputRegex.timer,
/// TreatmentRoomTargetTextDisplay.timer, DayController.timer (and ConsoleCheatWords.timer if used).
/// </summary>
public class Timer : MonoBehaviour {

    /// <summary>
    /// Whole minutes left; the extra-time cheat adds to it directly.
    /// </summary>
    public int minutes;
    public float seconds;
    public bool timeUp;

    private bool running;

    /// <summary>
    /// Starts the countdown at the given number of minutes.
    /// </summary>
    public void setTimer (int limit) {
        minutes = limit;
        seconds = 0f;
        running = true;
        ShowTime();
    }

    public void AddSeconds (float s) {
        seconds += s;
        while (seconds >= 60f) {
            seconds -= 60f;
            minutes++;
        }
        ShowTime();
    }

    void Update () {
        if (!running) {
            return;
        }
        seconds -= Time.deltaTime;
        while (seconds < 0f && minutes > 0) {
            seconds += 60f;
            minutes--;
        }
        if (seconds <= 0f && minutes <= 0) {
            seconds = 0f;
            minutes = 0;
            running = false;
            timeUp = true;
        }
        ShowTime();
    }

    private void ShowTime () {
        GetComponent<TextMesh>().text = minutes.ToString("00") + ":" + ((int)seconds).ToString("00");
    }
}
