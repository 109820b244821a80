using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The patient's side of the console chat. Each patient needs three approaches in order (its
/// patientChatWords); every line the patient says hints at the approach it needs next. After the
/// third right approach the chat is finished and PlayerStats.patientChatPassed is set.
/// Lines are typed with the AutoType wired as GetPlayerInputRegex.patientChatAutotype.
/// Scene: any room object; wire currentPatient (CurrentPatient, whose playerInput and
/// patientHistoryController give the chat text and the patient's name). "Player Stats" must exist.
/// </summary>
public class PatientChatManager : MonoBehaviour {

    public CurrentPatient currentPatient;

    /// <summary>
    /// True while the patient is still answering a right approach.
    /// </summary>
    public bool waitForNextCorrectPhrase;
    public bool patientChatFinished;

    private PlayerStats playerStats;
    private int step;
    private int linesWaiting;
    private bool talked;

    void Start () {
        playerStats = GameObject.Find("Player Stats").GetComponent<PlayerStats>();
    }

    void Update () {
        if (waitForNextCorrectPhrase && linesWaiting == 0 && ChatText().finishedMessage) {
            waitForNextCorrectPhrase = false;
        }
    }

    /// <summary>
    /// A new patient: the chat starts over and the patient introduces themself.
    /// </summary>
    public void DisplayName () {
        step = 0;
        waitForNextCorrectPhrase = false;
        patientChatFinished = false;
        Say(Cue(ChatWords()[0]));
    }

    /// <summary>
    /// The right approach was typed: the patient answers and hints at the next one, or, after the
    /// third, is happy.
    /// </summary>
    public void displayCorrectMessage () {
        string reply = Reply(ChatWords()[step]);
        step++;
        waitForNextCorrectPhrase = true;
        if (step >= 3) {
            patientChatFinished = true;
            playerStats.patientChatPassed = true;
            Say(reply + " I feel much better now, doctor.");
        }
        else {
            Say(reply + " " + Cue(ChatWords()[step]));
        }
    }

    /// <summary>
    /// A chat word out of order: no progress, and the patient repeats what they need.
    /// </summary>
    public void displayWrongMessage () {
        Say("That's not really what I need. " + Cue(ChatWords()[step]));
    }

    public void StopPatientChat () {
        if (!patientChatFinished) {
            Say("Oh... alright then.");
        }
    }

    public void GenerateGoodBye () {
        if (patientChatFinished) {
            Say("Thank you for talking to me. Goodbye!");
        }
        else {
            Say("Goodbye.");
        }
    }

    private string Cue (string chatWord) {
        switch (chatWord) {
            case "inquire": return "I don't really know where to start...";
            case "listen": return "There's something I need to get off my chest.";
            case "explain": return "What is that machine going to do to me?";
            case "empathise": return "I'm really frightened, doctor.";
            default: return "...";
        }
    }

    private string Reply (string chatWord) {
        switch (chatWord) {
            case "inquire": return "Well, since you ask...";
            case "listen": return "Thank you for hearing me out.";
            case "explain": return "Oh, I see. That makes sense.";
            case "empathise": return "Thank you. That helps.";
            default: return "Alright.";
        }
    }

    private List<string> ChatWords () {
        return currentPatient.currentPatient.patientChatWords;
    }

    private AutoType ChatText () {
        return currentPatient.playerInput.patientChatAutotype;
    }

    /// <summary>
    /// The line is typed, headed by the patient's name, once any line still being typed is done.
    /// </summary>
    private void Say (string line) {
        StartCoroutine(SayWhenDone(currentPatient.patientHistoryController.firstName + ": " + line));
    }

    IEnumerator SayWhenDone (string line) {
        linesWaiting++;
        while (talked && !ChatText().finishedMessage) {
            yield return 0;
        }
        linesWaiting--;
        talked = true;
        ChatText().message = line;
        ChatText().StartTyping();
    }
}
