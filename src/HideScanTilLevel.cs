/*
 * In Awake, activates each scanner object whose unlock level has been reached, and hides the other
 * GU cancer objects while only the single FSC is unlocked.
 */
using UnityEngine;

public class HideScanTilLevel : MonoBehaviour 
{
    public GameObject[] scannerObjects;
    PlayerStats playerStats;

    public GameObject[] otherGuCancers;

    /// <summary>
    /// scannerObjects[i] pairs with osteo, breast, single FSC and glucose in that order; the fifth
    /// slot stays 0, and more than five scanner objects would run past the array.
    /// </summary>
    private int[] levelNumbers = new int[5];

	void Awake () 
    {
        playerStats = GameObject.Find("Player Stats").GetComponent<PlayerStats>();

        int level = playerStats.level;
        
        levelNumbers[0] = CoreValues.ValueManager.GetLevelOsteoAppears;
        levelNumbers[1] = CoreValues.ValueManager.GetLevelBreastCancerAppears;
        levelNumbers[2] = CoreValues.ValueManager.GetLevelSingleFSCAppears;
        levelNumbers[3] = CoreValues.ValueManager.GetLevelGlucoseAppears;

        // Objects are only switched on here; scanners below their level keep the active state they
        // had in the scene.
        for (int i = 0; i < scannerObjects.Length; i++)
        {
            if (level >= levelNumbers[i])
            {
                scannerObjects[i].SetActive(true);
            }
        }

        //Deactivate the GU/immunotherapy/chemo cancers while only the single FSC is available
        if (level >= CoreValues.ValueManager.GetLevelSingleFSCAppears && level < CoreValues.ValueManager.GetLevelFullFSCAppears)
        {
            foreach (GameObject o in otherGuCancers)
            {
                o.SetActive(false);
            }
        }
	}

	void Update () 
    {
	}
}
