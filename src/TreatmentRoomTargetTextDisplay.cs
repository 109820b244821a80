/*
 * Shows the day's targets in the treatment room. Awake reads the objectives file into one line per
 * level; Start takes the line for the player's level, parses its comma-separated numbers as
 * patients to see, then optionally required accuracy and a time, adjusts them from PlayerStats and
 * types the result through AutoType.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using TextFiles;
using CoreValues;

public class TreatmentRoomTargetTextDisplay : MonoBehaviour 
{
	//====CURRENT LEVEL CHOSEN=====
	List<string>	OBJECTIVESBYLEVEL	=	new List<string>(); //Levels objectives to be found
	public 	TextAsset	objectives;							//Name of objectives file
	public  TextAsset   specialObjectives;
	PlayerStats		playerstats;							//Player stats for lvl id


    public Timer timer;

	List<int>		currentObjectives	=	new List<int>();    //Current level objectives

	
	void Awake()
	{
        OBJECTIVESBYLEVEL = TextManager.ExtractTextFromFile(objectives);
	}

	// Use this for initialization
	void Start () 
	{
		playerstats	=	GameObject.Find("Player Stats").GetComponent<PlayerStats>();

		GetComponent<AutoType>().message = (string.Empty);

		currentObjectives	=	FormatCurrentLevelObjectivesList();

        // Both patient adjustments add to the file value, e.g. 10 with modifier 2 and 1 to add
        // gives 13.
        currentObjectives[0] += playerstats.patientsModifier;
        currentObjectives[0] += playerstats.patientsToAdd;

        if (currentObjectives.Count > 1)
        {
            // Tried in order: a nonzero newAccuracy replaces the file value; listed levels force
            // 100 when sided with the hacker or King, or 0 when sided with Teo; otherwise
            // accuracyModifier is added, e.g. 80 and -5 give 75.
            if (playerstats.newAccuracy != 0)
            {
                currentObjectives[1] = playerstats.newAccuracy;
            }
            else if(ValueManager.GET_LEVELSWITHACCURACYAT100.Contains(playerstats.level) && (playerstats.sideWithHacker || playerstats.sideWithKing))
            {
                currentObjectives[1] = 100;
            }
            else if (ValueManager.GET_LEVELSWITHACCURACYAT0.Contains(playerstats.level) && playerstats.sideWithTeo)
            {
                currentObjectives[1] = 0;
            }
            else
            {
                currentObjectives[1] += playerstats.accuracyModifier;
            }
           
        }

        if (currentObjectives.Count == 1)
        {
            GetComponent<AutoType>().message = ("day target:\npatients to see: ") + currentObjectives[0];
        }
        else
        {
		    GetComponent<AutoType>().message =	("day target:\npatients to see: ") + currentObjectives[0] + ("\nrequired accuracy: ") + 
			    currentObjectives[1] + ("%");

            if (currentObjectives.Count == 3)
            {
                // The third value goes to the timer unadjusted.
                timer.setTimer(currentObjectives[2]);
            }
        }
	}

	private List<int>	FormatCurrentLevelObjectivesList()
	{
		int									levelId			=	playerstats.level;
		string								currentObjectove;
		// The level number indexes the file lines directly, so the file needs a line for every
		// level reached.
		currentObjectove						=	OBJECTIVESBYLEVEL[levelId];			

		
		currentObjectives.Clear();

		string[]							strArray			=	currentObjectove.Split(',');

		// Stray commas leave empty entries, which are dropped; every other entry must parse as an
		// int.
		strArray							=	strArray.Where(x => !string.IsNullOrEmpty(x)).ToArray();



		for(int i = 0; i < strArray.Length; i++)										//Convert strings to ints for ease of use logically
		{
			currentObjectives.Add( int.Parse(strArray[i]) );
		}

		// PlayerStats receives this list before Start applies the modifiers to it.
		playerstats.setCurrentObjectives(currentObjectives);

		return currentObjectives;
 
	}
}
