/*
 * Keeps the list of emails currently shown, newest first, and rebuilds the slot display after each
 * addition. The emails come from the lists that GetTextAndCreateEmailLists stores by key.
 */
using UnityEngine;
using System.Collections.Generic;

public class EmailController : MonoBehaviour
{
    public List<Email> activeEmails = new List<Email>();

    Dictionary<int, List<Email>> emailTypes;

    private bool emailsLoaded;

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    /// <summary>
    /// Puts the chosen email at the front. Example: active [A, B] plus C becomes [A, B, C];
    /// shifting right gives [A, A, B], and then [C, A, B].
    /// </summary>
    private void AddEmailsToActiveList(int dictionaryKey, int indexToAdd)
    {
        emailTypes = gameObject.GetComponent<GetTextAndCreateEmailLists>().emailTypes;
        List<Email> tempEmailList = new List<Email>();

        emailTypes.TryGetValue(dictionaryKey, out tempEmailList);

        if (activeEmails.Count != 0)
        {
            activeEmails.Add(tempEmailList[indexToAdd]);


            //take all indecies to the right and move them over by 1, then, move the new letter to the far left position
            for (int i = activeEmails.Count - 2; i >= 0; i--)
            {
                activeEmails[i + 1] = activeEmails[i];
            }
            activeEmails[0] = tempEmailList[indexToAdd];
        }
        else
        {
            activeEmails.Add(tempEmailList[indexToAdd]);
        }
        GetComponent<AssignEmailsToSlots>().CreateActiveEmailList();
    }

    /// <summary>
    /// Walks LevelEmails backwards because each insert goes to the front, so the level emails end
    /// up in their original order, ahead of older emails.
    /// </summary>
    public void AddLevelEmails()
    {
        int lastIndex = GetComponent<GetTextAndCreateEmailLists>().LevelEmails.Count - 1;

        for(int i = lastIndex; i >= 0; i--)
        {
            AddEmailsToActiveList(0, i);
        }
    }
}
