using UnityEngine;
using System.Collections.Generic;

public class ConsoleCheatWords : MonoBehaviour 
{
    public List<List<string>> cheatWords;
    private int cheatWord0Counter;
    public Timer timer;
    public float increment;

    public void ImplementCheatWord(string cheatWord)
    {
        // Entry [0][0] is the word and [0][1] how many times its bonus may be added.
        if (cheatWord == cheatWords[0][0] && cheatWord0Counter < int.Parse(cheatWords[0][1]))
        {
            cheatWord0Counter++;
            timer.AddSeconds(increment);
        }

    }

}
