using System.Collections.Generic;
using UnityEngine;

//this script passes each disease's texts to the objects on that disease's page
public class PassDiseaseTextToObjects : MonoBehaviour
{

	/// <summary>
	/// Slot 0 holds the intro, slot 1 the treatment info, and slots 2 onward hold one treatment
	/// each, so the array needs at least treatments.Count + 2 entries.
	/// </summary>
	public GameObject[] objects;
	public ColourLerpMaterial colourLerp;
	int level;
	bool highlightersAdded;
    public bool inTreatmentRoom;
    public bool osteo;
    public int diseaseIndex;
    public GameObject prefabHighlighter;
    public ColourLerp colourLerpText;
    
    private void Awake()
    {
        level = GameObject.Find("Player Stats").GetComponent<PlayerStats>().level;
    }

	public void AddTextToObjects(Disease e)
	{
		objects[0].GetComponent<DiagGuideInstructionController>().instructionText = e.intro;

		// A single space marks a disease with no treatment page, so every slot from index 1 onward
		// is hidden.
		if(e.treatmentInfo != " ")
		{
			objects[1].GetComponent<DiagGuideInstructionController>().instructionText = e.treatmentInfo;

			// Only the first treatment is checked for the single-space marker; when it matches,
			// all treatment slots are hidden.
			if(e.treatments[0] == " ")
			{
				SetObjectsNotActive(2);
			}
			else
			{
				for(int i = 0; i < e.treatments.Count; i++)
				{
					objects[i+2].GetComponent<DiagGuideInstructionController>().instructionText = e.treatments[i];
					objects[i+2].SetActive(true);
				}

				//n checks how many extra objects are left over within the objects array that are now not needed
				//n is used in the call to SetObjectsNotActive so that the exttra objects are hidden
				int n = e.treatments.Count - (objects.Length-2);

				// The absolute value is taken, so with 5 slots and 2 treatments n is |2 - 3| = 1
				// and the hiding starts at index 4.
				n = n < 0 ? n*-1 : n;

				if(n != 0)
				{
					SetObjectsNotActive(objects.Length - (n));
				}
			}
		}
		else //for some diseases, e.g for gu cancers the treatment page will not be needed
		{
			SetObjectsNotActive(1);
		}
	}

	//called to set objects not in use or not required on their respective pages
	//for empty parcels of info, or if there are more than three parcels of info to be displayed
	void SetObjectsNotActive(int startIndex)
	{
		for(int i = startIndex; i < objects.Length; i++)
		{
			objects[i].SetActive(false);
		}
	}

	//this is called each time a disease diagnosis page is opened, i.e called from 
	//the showDisease script when one of the diseases objects is clicked on.
	public void InitiateDefaultView()
	{
        if (!inTreatmentRoom)
        {
            //if the user is on that page for the first time
            List<int> highlight = CheckForFlashingHighighter();
            // highlightersAdded is set once highlighters have been spawned, so they are added only on
            // the first opening of this page and never stacked on later openings.
            if (highlight.Count > 0 && !highlightersAdded)
            {
                for (int i = 0; i < highlight.Count; i++)
                {
                    GameObject highlihterObj = (GameObject)Instantiate(prefabHighlighter);
                    // Parenting the highlighter to the text object keeps it moving with that
                    // object; localPosition is set after parenting so the offset is relative to
                    // the text.
                    highlihterObj.transform.parent = objects[highlight[i]].transform;

                    highlihterObj.transform.localPosition = SetHighlighterPrefFabPosition(objects[highlight[i]]);

                    highlihterObj.GetComponent<ColourLerpMaterial>().StartLerp();
                }

                highlightersAdded = true;
            }                    
        }
        
        //set the first bit of information to be displayed on screen
        if (!osteo)
        {
            objects[0].GetComponent<HighLightText>().SetInitialView();
            objects[0].GetComponent<DiagGuideInstructionController>().OnMouseDown();
        }
        else
        {
            objects[1].GetComponent<HighLightText>().SetInitialView();
            objects[1].GetComponent<DiagGuideInstructionController>().OnMouseDown();
            colourLerpText.OnMouseExit();
        }
	}

	//first called in initiateDefault view - checks to see if there is a highlighted bit of text
	//so that the user's attention can be draw to it if it has not previously been seen
	List<int> CheckForFlashingHighighter()
	{
        List<int> highlight = new List<int>();
		// Each entry encodes x = level, y = disease index and z = the index in objects of the text
		// to highlight.
		for(int i = 0; i < CoreValues.ValueManager.GetTutorialHighlighterFlashes.Length; i++)
		{
			//if the level set in value maanger as having highlighted text matches the current level
			//and the disease set to tell the user to look at the highlighted text
			//is equal to the diseasenIndex for that page - set highlight to that". (the disseaes
			//are arranged by index from GI cancer to STDs
			if(level == (int)CoreValues.ValueManager.GetTutorialHighlighterFlashes[i].x 
			    && (int)CoreValues.ValueManager.GetTutorialHighlighterFlashes[i].y == diseaseIndex)
			{
				highlight.Add((int)CoreValues.ValueManager.GetTutorialHighlighterFlashes[i].z);
			}
		}
		return highlight;
	}


    /// <summary>
    /// The y offset is minus the half-height of the text bounds, so a text 0.4 units tall puts the
    /// highlighter at y = -0.2; x and z are fixed offsets.
    /// </summary>
    Vector3 SetHighlighterPrefFabPosition(GameObject textToHighlight)
    {
        //gets the y bound of the text and then takes away the world position of the object
        //so that the prefab position stays with teh object, also this way
        //because the textt mesh is displayed anchored to the middle the prefab will centre on the object
        float yDis = textToHighlight.GetComponent<TextMesh>().renderer.bounds.extents.y;
        float x = 1.49f;
        float y = -yDis;
        float z = 0.3f;

        return new Vector3(x, y, z);
    }
}
