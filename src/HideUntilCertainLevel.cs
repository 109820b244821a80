/*
 * Shows or hides a target object when the scene starts, based on whether the player's level has
 * reached the unlock level picked by the first flag that is set. With no flag set, minLevel stays
 * 0. A cover object is hidden once the target is unlocked. For the graph, the cursor is shown in
 * both cases.
 */
using UnityEngine;

public class HideUntilCertainLevel : MonoBehaviour
{
    public GameObject target;
    public GameObject coverText;
    public bool isGraph;
    public bool isPatientHistory;
    public bool isTimer;
    public bool isPatientChat;
    public bool isFSC;
    public bool isIndividualFSC;

    private int minLevel;
    private bool switchedOff;

    void Awake()
    {
        int level = GameObject.Find("Player Stats").GetComponent<PlayerStats>().level;
        if (isGraph) minLevel = CoreValues.ValueManager.GetLevelGraphIsAvailable;
        else if (isPatientHistory) minLevel = CoreValues.ValueManager.GetLevelPatientHistoryAvailable;
        else if (isTimer) minLevel = CoreValues.ValueManager.GetLevelTimerAppears;
        else if (isPatientChat) minLevel = CoreValues.ValueManager.GetLevelPatientChatAppears;
        else if (isFSC) minLevel = CoreValues.ValueManager.GetLevelSingleFSCAppears;
        else if (isIndividualFSC) minLevel = CoreValues.ValueManager.GetLevelFullFSCAppears;

        if (level < minLevel)
        {
            target.SetActive(false);
            if (isGraph) Screen.showCursor = true;
        }
        else
        {
            target.SetActive(true);
            if (coverText) coverText.SetActive(false);
            if (isGraph) Screen.showCursor = true;
        }
    }

    void Update()
    {
    }
}
