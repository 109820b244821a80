/*
 * Picks which of two prompt objects shows: Awake hides every entry in textObjects, then shows the
 * first only on the level ValueManager.GetLevelOsteoAppears gives, otherwise the second; GraphSeen
 * swaps from first to second. textObjects needs at least two entries.
 */
using UnityEngine;
using CoreValues;

public class ViewGraphBeforeProceeding : MonoBehaviour 
{
    public GameObject[] textObjects;
    
    void Awake()
    {
        PlayerStats playerstats = GameObject.Find("Player Stats").GetComponent<PlayerStats>();

        foreach (GameObject textObject in textObjects)
            textObject.SetActive(false);	

	    
	    
        if (playerstats.level == ValueManager.GetLevelOsteoAppears)
            textObjects[0].SetActive(true);
        else
            textObjects[1].SetActive(true);
	}


	
	// Update is called once per frame
	void Update () {
	
	}

    public void GraphSeen()
    {
        textObjects[0].SetActive(false);
        textObjects[1].SetActive(true);
    }


}
