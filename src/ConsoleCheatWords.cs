using UnityEngine;
using System.Collections.Generic;

public class ConsoleCheatWords : MonoBehaviour 
{
    public List<List<string>> cheatWords;
    private int cheatWord0Counter;
    public Timer timer;
    public float increment;

    public void ImplementCheatWord(string x)
    {
        // Entry [0][0] is the word and [0][1] a number limit; the counter is never raised, so the
        // bonus adds every time.
        if (x == cheatWords[0][0] && cheatWord0Counter < int.Parse(cheatWords[0][1]))
        {
            timer.AddSeconds(increment);
        }

    }

}
