/*
 * Holds the email lists and a key-to-list dictionary that EmailController reads: key 0 is
 * LevelEmails and key 1 is ColleagueTipEmails. The dictionary stores the list objects themselves,
 * so a list refilled in place stays visible through it.
 */
using UnityEngine;
using System.Collections.Generic;

public class GetTextAndCreateEmailLists : MonoBehaviour
{
    public TextAsset textAsset1;
    private char returnChar;
    private char marker;

    public TextAsset textAsset2;

    public bool emailsLoaded;

    public List<Email> ColleagueTipEmails = new List<Email>();
    public List<Email> ColleagueMissionEmails = new List<Email>();
    public List<Email> SuperiorMissionEmails = new List<Email>();
    public List<Email> FailEmails = new List<Email>();
    public List<Email> SuperiorLegalEmails = new List<Email>();
    public List<Email> SuperiorBonusEmails = new List<Email>();
    public List<Email> PatientThanksEmails = new List<Email>();
    public List<Email> PatientSueEmails = new List<Email>();
    public List<Email> StoryEmails = new List<Email>();
    public List<Email> LevelEmails = new List<Email>();

    string[] roughEmails = new string[100];

    public Dictionary<int, List<Email>> emailTypes = new Dictionary<int, List<Email>>();

    int level;
    int levelTracker;

    void Start()
    {

        GameObject playerStats = GameObject.Find("Player Stats");
        CreateDictionary();
       
    }

    void Update()
    {
        
    }

    /// <summary>
    /// Clears and refills the given list rather than assigning a new one, which keeps dictionary
    /// entries pointing at the filled list. Each line is parsed with the ordinary Email
    /// constructor.
    /// </summary>
    private void PassTextToCorrectArray2(ref List<Email> list, List<string> textArray)
    {
        list.Clear();
        for (int i = 0; i < textArray.Count; i++)
        {
            list.Add(new Email(textArray[i]));
          
        }

        emailsLoaded = true;
    }

    private void CreateDictionary()
    {
        emailTypes.Add(1, ColleagueTipEmails);
        emailTypes.Add(0, LevelEmails);
    }
}
