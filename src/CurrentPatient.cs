/*
 * Builds each new patient for the treatment room. CreateNewPatient resets the graph series, the
 * false colour squares and the glucose peak, then either takes the stored choice patient or
 * constructs a new Patient from a type picked by player level. It then records the conditions in
 * PlayerStats, sets the tumour and HIV targets on the scan squares, and instantiates a random body
 * model under the bed by gender and age. Most steps are gated on the player level against
 * thresholds in CoreValues.ValueManager, so early levels skip the graph, history, chat and scan
 * features. DestroyPatientAppearance removes that model between patients but keeps the bed
 * children listed in bedChildrenDontDestroy.
 */
using UnityEngine;
using System.Collections.Generic;

public class CurrentPatient : MonoBehaviour
{
    bool isPatientHistoryAvailable = false;
    bool isGraphAvailable = false;
    PlayerStats playerStats;

    public WMG_Series errorPoints;

    public Patient currentPatient;
    public PatientHistoryController patientHistoryController;
    public List<Transform> bedChildrenDontDestroy;
    public GetPlayerInputRegex playerInput;

    public Object[] differentPatientsMale;
    public Object[] differentPatientsFemale;
    public Object[] oldPatientsMale;
    public Object[] oldPatientsFemale;

    private GameObject patientAppearance;
    private GameObject patientAnimation;

    public GameObject bed;

    public PatientChatManager patientChatManager;

    public WMG_Series[] graphSeries = new WMG_Series[2];
    public WMG_Series graphPoints;

    public FalseColourImageScanning[] FSCsquares;

    public GlucoseScans glucoseScan;

    public GUCancerManager guCancerManager;

    int patientChoiceIndex;

    void Awake()
    {
        playerStats = GameObject.Find("Player Stats").GetComponent<PlayerStats>();
        // Until GenerateChoicePatientIndex runs, CreateNewPatient compares dailyPatientsSeen with
        // 99, so a choice patient is picked there only if that count equals 99.
        patientChoiceIndex = 99;
    }

    private bool IsPatientHistoryAvailable()
    {
        return playerStats.level >= CoreValues.ValueManager.GetLevelPatientHistoryAvailable;
    }

    private bool IsGraphAvailable()
    {
        return playerStats.level >= CoreValues.ValueManager.GetLevelGraphIsAvailable;
    }

    private bool IsChatAvaialble()
    {
        return playerStats.level >= CoreValues.ValueManager.GetLevelPatientChatAppears;
    }

    private bool IsHivAvailable()
    {
        return playerStats.level >= CoreValues.ValueManager.GetLevelHIVAppears;
    }

    private bool isFSCAvailable()
    {
        return playerStats.level >= CoreValues.ValueManager.GetLevelSingleFSCAppears;
    }

    //Called when a new patient arrives to clear the graph points
    public void ClearGraph()
    {
        if (!IsGraphAvailable())
        {
            return;
        }

        foreach (WMG_Series scanSet in graphSeries)
        {
            scanSet.pointValues.Clear();
        }

        // Below this level errorPoints is cleared too; at and above it only the graphSeries
        // entries are cleared.
        if (playerStats.level < CoreValues.ValueManager.GetLevelWhenErrorPointsSameColour)
        {
            errorPoints.pointValues.Clear();
        }
    }

    private void ClearFSCSquares() //used to clear the false colour scanning squares, called from CreateNewPatient()
    {
        foreach (FalseColourImageScanning square in FSCsquares)
        {
            square.ResetSquares();
        }
    }

    private void AssignFSCHIVTargetSquares() //Called from CreateNewPatient() - assigns the cancerous squares of the FSC when a new patient arrives
    {
        // targetShapes always has three flags and is indexed by square, so FSCsquares must not
        // hold more than three entries.
        bool[] targetShapes = AssignFSCHIVShapes(
                    currentPatient.patientConditions.Contains(CoreValues.ValueManager.GET_HIV));
        for (int i = 0; i < FSCsquares.Length; i++)
        {
            FSCsquares[i].SetShapeBool(targetShapes[i]);
        }

        foreach (FalseColourImageScanning square in FSCsquares)
        {
            // The method is looked up by name at run time two seconds later, so renaming
            // CheckBuildFinishedAndAssign breaks this call without a compile error.
            square.Invoke("CheckBuildFinishedAndAssign", 2f);
        }
    }

    public void ClearLastPoint() //Clears point for the speed dropper that gives additional info
    {
        if (!IsGraphAvailable())
        {
            return;
        }

        // graphPoints is the series the glucose or osteo scanner wrote to last; an empty list
        // gives RemoveAt(-1), which throws.
        graphPoints.pointValues.RemoveAt(graphPoints.pointValues.Count -1);
    }

    private void ReAssignGlucosePeakYValue()
    {
        if (playerStats.level >= CoreValues.ValueManager.GetLevelGlucoseAppears)
        {
            glucoseScan.CreateGlucoseYValue();
        }
    }
    
    private void CheckTumourScans(List<string> patientConditions)
    {
        guCancerManager.ActivateTumourScans(patientConditions, playerStats.level);
    }

    public void CreateNewPatient()
    {
        if (playerStats.useChoicePatient)
        {
            // GenerateChoicePatientIndex also clears useChoicePatient, so the index is drawn once
            // and not again until that flag is set.
            patientChoiceIndex = GenerateChoicePatientIndex();
        }

        ClearGraph();
        ClearFSCSquares(); //This would clear up the FSC squares from previous visits
        ReAssignGlucosePeakYValue();

        //choose the patient type based on the player level
        int patientType = ChoosePatientType();
        
        // The choice patient is always choicePatients[0] with choicePatientDetails[0]; patientType
        // is computed but unused on this branch.
        if ((int)playerStats.dailyPatientsSeen == patientChoiceIndex)
        { 
            currentPatient = playerStats.choicePatients[0];

            if (IsPatientHistoryAvailable())
            {
                patientHistoryController.DisplayInfoForChoicePatients(currentPatient.age, playerStats.choicePatientDetails[0]);
            }

            playerStats.onChoicePatientNow = true;
        }
        else
        {
            currentPatient = new Patient(patientType);

            if (IsPatientHistoryAvailable())
            {
                patientHistoryController.GetPatientInfo(currentPatient.age, currentPatient.needsLifeAdvice, currentPatient.gender, currentPatient.patientChatWords);
            }
        }

        playerStats.PatientsSeen();

        //pass info to playerstats to create PatientLog
        playerStats.StoreCurrentPatientConditions(currentPatient.patientConditions);

        //Check if there are tumours to attribute to the FSC tumour scans
        //needs to happen before the squares are checked in AssignFSCHIVTargetSquares()
        if (isFSCAvailable())
        {
            CheckTumourScans(currentPatient.patientConditions);
        }

        //Assign HIV shapes
        if (IsHivAvailable())
        {
            AssignFSCHIVTargetSquares();
        }
        
        //Make the patient's name appear in the chat log
        if (IsChatAvaialble())
        {
            patientChatManager.DisplayName();
        }
        
        // Any gender string other than "male", including null, gets a female appearance.
        if (currentPatient.gender == "male")
        {
            CreateMalePatientAppearance(currentPatient.age);
        }
        else
        {
            CreateFemalePatientAppearance(currentPatient.age);
        }

        // Hands the chat words to the input handler so it works on its own copy of the patient's
        // words.
        playerInput.CreateCopyOfPatientChatWords(currentPatient.patientChatWords);
    }

    public List<string> GetPatientConditions()
    {
        return currentPatient.patientConditions;
    }

    //What patient to instantiate is dependent on the player level
    private int ChoosePatientType()
    {
        // Worked mapping: level 0 gives 0, 1 gives 1, 2–3 give 2, 6–7 give 5, 8–11 give 6, 16–17
        // give 9, 20 gives 11, 21 and above give 13; type 12 is never returned, and a negative
        // level is returned unchanged.
        int patientType;
        if (playerStats.level < 2)
        {
            patientType = playerStats.level;
        }
        else if (playerStats.level < 4)
        {
            patientType = 2;
        }
        else if (playerStats.level == 4)
        {
            patientType = 3;
        }
        else if (playerStats.level == 5)
        {
            patientType = 4;
        }
        else if (playerStats.level <= 7)
        {
            patientType = 5;
        }
        else if (playerStats.level < 12)
        {
            patientType = 6;
        }
        else if (playerStats.level < 15)
        {
            patientType = 7;
        }
        else if (playerStats.level == 15)
        {
            patientType = 8;
        }
        else if (playerStats.level < 18)
        {
            patientType = 9;
        }
        else if (playerStats.level < 20)
        {
            patientType = 10;
        }
        else if (playerStats.level < 21)
        {
            patientType = 11;
        }
        else
        {
            patientType = 13;
        }

        return patientType;
    }

    //Create the patient's visible appearance
    private void CreateMalePatientAppearance(int age)
    {
        Object[] patientModels;
        // Ages below 65 draw from the regular model set; 65 and above draw from the old set.
        if (age < 65)
        {
            patientModels = differentPatientsMale;
        }
        else
        {
            patientModels = oldPatientsMale;
        }
        
        // The int overload of Random.Range excludes the upper bound, so the index runs from 0 to
        // Length-1; an empty array still yields 0 and the indexing throws.
        int index = Mathf.Abs(UnityEngine.Random.Range(0, patientModels.Length));
        patientAnimation = Instantiate(patientModels[index]) as GameObject;
        // The model is placed at this object's local position while still unparented, and
        // assigning transform.parent afterwards keeps that world position.
        patientAnimation.transform.localPosition = transform.localPosition;
        patientAnimation.transform.parent = bed.transform;
    }

    private void CreateFemalePatientAppearance(int age)
    {
        Object[] patientModels;
        if (age < 65)
        {
            patientModels = differentPatientsFemale;
        }
        else
        {
            patientModels = oldPatientsFemale;
        }

        int index = Mathf.Abs(UnityEngine.Random.Range(0, patientModels.Length));
        patientAnimation = Instantiate(patientModels[index]) as GameObject;
        patientAnimation.transform.localPosition = transform.localPosition;
        patientAnimation.transform.parent = bed.transform;
    }

    public void DestroyPatientAppearance()
    {
        // Destroy takes effect at the end of the frame, so the children stay in the transform
        // while this loop walks it.
        foreach (Transform child in bed.transform)
        {
            if (!bedChildrenDontDestroy.Contains(child))
            {
                Destroy(child.gameObject);
            }
        }
    }

    /// <summary>
    /// Without HIV one of six patterns with one or two true squares is picked at equal odds
    /// (Range(0, 6) gives 0–5); with HIV it is all three true or all three false, half each.
    /// </summary>
    private bool[] AssignFSCHIVShapes(bool hasHIV)
    {
        if (!hasHIV)
        {
            int counter = UnityEngine.Random.Range(0, 6);

            if (counter == 0)
            {
                return new bool[] { true, false, false };
            }
            else if (counter == 1)
            {
                return new bool[] { false, true, false };
            }
            else if (counter == 2)
            {
                return new bool[] { false, false, true };
            }
            else if (counter == 3)
            {
                return new bool[] { true, true, false };
            }
            else if (counter == 4)
            {
                return new bool[] { false, true, true };
            }
            else
            {
                return new bool[] { true, false, true };
            }
        }
        else
        {
            int counter = UnityEngine.Random.Range(0, 2);

            if (counter == 0)
            {
                return new bool[] { true, true, true };
            }
            else
            {
                return new bool[3]; //3 x false
            }
        }
    }

    private int GenerateChoicePatientIndex()
    {
        playerStats.useChoicePatient = false;
        // The index lies in [0, currentObjectives[0]); an objective of 10 gives 0–9, and an
        // objective of 0 gives 0.
        return UnityEngine.Random.Range(0, playerStats.currentObjectives[0]);
    }
}
