using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows the room console: one page of CreateConsolePages.consolePages at a time, its first entry as
/// the title and the rest as options numbered from 1, plus a status line that clears itself.
/// Scene: on "Consolebounds", beside CreateConsolePages (whose playerInput is the object with
/// GetPlayerInputRegex). Wire title (TextMesh), optionTexts (one TextMesh object per option line,
/// at least as many as the longest page has options, and at least chatTypes plus one for the chat
/// list), errorText (TextMesh) and errorDelay.
/// </summary>
public class DisplayConsolePages : MonoBehaviour {

    public TextMesh title;
    public List<TextMesh> optionTexts = new List<TextMesh>();
    public TextMesh errorText;
    public float errorDelay = 2f;

    public int consolePage;
    /// <summary>
    /// The shown page's options, keyed by their lower-case text, to the object showing each one.
    /// </summary>
    public Dictionary<string, GameObject> consoleOptionObjects = new Dictionary<string, GameObject>();

    private float clearErrorTime;
    private bool errorShown;

    void Update () {
        if (errorShown && Time.time >= clearErrorTime) {
            errorText.text = string.Empty;
            errorShown = false;
        }
    }

    public void displayInitialPage () {
        consolePage = 0;
        displayCurrentPage(0);
    }

    /// <summary>
    /// Options already picked for this patient are shown yellow, the rest green.
    /// </summary>
    public void displayCurrentPage (int page) {
        CreateConsolePages pages = GetComponent<CreateConsolePages>();
        List<string> entries = pages.consolePages[page];
        List<string> picked = pages.playerInput.GetComponent<GetPlayerInputRegex>().thisPatientDiagnosis;
        title.text = entries[0];
        consoleOptionObjects = new Dictionary<string, GameObject>();
        for (int i = 0; i < optionTexts.Count; i++) {
            if (i + 1 < entries.Count) {
                string option = entries[i + 1];
                optionTexts[i].text = (i + 1) + ". " + option;
                optionTexts[i].color = picked.Contains(option.ToLower()) ? Color.yellow : Color.green;
                consoleOptionObjects[option.ToLower()] = optionTexts[i].gameObject;
            }
            else {
                optionTexts[i].text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Lists the chat words and the stop word in place of the page's options.
    /// </summary>
    public void displayChatConsoleCommands () {
        string[] chatTypes = CoreValues.ValueManager.chatTypes;
        title.text = "patient chat";
        for (int i = 0; i < optionTexts.Count; i++) {
            if (i < chatTypes.Length) {
                optionTexts[i].text = chatTypes[i];
            }
            else if (i == chatTypes.Length) {
                optionTexts[i].text = CoreValues.ValueManager.GET_STOPCHAT;
            }
            else {
                optionTexts[i].text = string.Empty;
            }
            optionTexts[i].color = Color.green;
        }
    }

    public void displayNormalConsoleCommands () {
        displayCurrentPage(consolePage);
    }

    public void DisplayErrorMessage (string msg, Color c) {
        errorText.text = msg;
        errorText.color = c;
        clearErrorTime = Time.time + errorDelay;
        errorShown = true;
    }
}
