/*
 * Decides which of the three tumour scans show cancer for the current patient. ActivateTumourScans
 * counts how many of three cancer conditions appear in the patient's list, and that count sets how
 * many scans get hasCancer true, with the single-FSC level range always using the first scan.
 */
using UnityEngine;
using System.Collections.Generic;

public class GUCancerManager : MonoBehaviour {
    public TumourScans[] tumourScans;

    string[] conditions = { 
                              CoreValues.ValueManager.GET_GU_CANCERS, 
                              CoreValues.ValueManager.GET_CHEMOTHERAPY_AND_SURGERY, 
                              CoreValues.ValueManager.GET_IMMUNOTHERAPY
                          };

    public void ActivateTumourScans(List<string> patientConditions, int level)
    {
        //Check if any of the conditions are true
        int conditionCounter = 0;
        for (int i = 0; i < conditions.Length; i++)
        {
            // Contains only tests presence, so duplicate entries still count once and the counter
            // stays between 0 and 3.
            if (patientConditions.Contains(conditions[i]))
            {
                conditionCounter++;
            }
        }

        ActivateTumourScansBasedOnCounter(conditionCounter, level);
    }

    void ActivateTumourScansBasedOnCounter(int counter, int level)
    {
        if (counter == 0)
        {
            // Every branch sets all three flags, so none carries over from the previous patient.
            for (int i = 0; i < tumourScans.Length; i++)
            {
                tumourScans[i].hasCancer = false;
            }
        }
        else if (counter == 3)
        {
            for (int i = 0; i < tumourScans.Length; i++)
            {
                tumourScans[i].hasCancer = true;
            }
        }
        else if (counter == 1 && level < CoreValues.ValueManager.GetLevelFullFSCAppears && level >= CoreValues.ValueManager.GetLevelSingleFSCAppears)
        {
            for (int i = 0; i < tumourScans.Length; i++)
            {
                tumourScans[i].hasCancer = false;
            }
            tumourScans[0].hasCancer = true;
        }
        else if (counter == 1)
        {
            // Range(0, 3) yields 0–2, so tumourScans needs at least three entries.
            int r = UnityEngine.Random.Range(0, 3);
            for (int i = 0; i < tumourScans.Length; i++ )
            {
                tumourScans[i].hasCancer = false;
            }
            tumourScans[r].hasCancer = true;
        }
        else //if counter == 2
        {
            ChooseRandomTumourScansToActivate();
        }
    }

    /// <summary>
    /// Picks two distinct scans without replacement: rand1 = 1 removes index 1, leaving [0, 2];
    /// rand2 = 1 picks 2, leaving [0], which is set false.
    /// </summary>
    void ChooseRandomTumourScansToActivate()
    {
        List<int> indexList = new List<int>();
        indexList.Add(0);
        indexList.Add(1);
        indexList.Add(2);

        int rand1 = UnityEngine.Random.Range(0, 3);
        tumourScans[rand1].hasCancer = true;
        indexList.RemoveAt(rand1);

        int rand2 = UnityEngine.Random.Range(0, 2);
        tumourScans[indexList[rand2]].hasCancer = true;
        indexList.RemoveAt(rand2);

        tumourScans[indexList[0]].hasCancer = false;
    }
}
