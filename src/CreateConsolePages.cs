/*
 * Builds console pages for the current level: each per-level text asset becomes a list of lines,
 * the list at the player's level index is picked, and each of its lines is split on commas into
 * one page. Pages are filled before CreateCommandLists is called on the player input object, so
 * that call sees the finished pages.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using TextFiles;

public class CreateConsolePages : MonoBehaviour 
{
	public List<List<string>>   consolePages		=			        new List<List<string>>();
    public List<TextAsset>      ConsolePagesByLevelAssets =             new List<TextAsset>();
    public List<List<string>> CONSOLEPAGESBYLEVEL = new List<List<string>>();
    public GameObject playerInput;
    int level;


    void Start()
    {

        level = GameObject.Find("Player Stats").GetComponent<PlayerStats>().level;

        for (int i = 0; i < ConsolePagesByLevelAssets.Count; i++)
        {
            CONSOLEPAGESBYLEVEL.Add(TextManager.ExtractTextFromFile(ConsolePagesByLevelAssets[i]));
        }

        List<string> pagesToDisplay = CONSOLEPAGESBYLEVEL[level];

        for (int i = 0; i < pagesToDisplay.Count; i++)
        {

            consolePages.Add(CreateConsolePage(pagesToDisplay[i]));
        }


        playerInput.GetComponent<GetPlayerInputRegex>().CreateCommandLists();
    }

   
    private List<string> CreateConsolePage(string s)
    {
        List<string> line = new List<string>();

        string[] strArray = s.Split(',');  

        strArray = strArray.Where(x => !string.IsNullOrEmpty(x)).ToArray();

        for (int i = 0; i < strArray.Length; i++)
        {
            // Single-character entries are dropped along with empty ones, so "a,,run,x" gives only
            // "run".
            if (strArray[i].Length > 1)
            {
                line.Add(strArray[i]);
            }

        }

        return line;
    }

}
