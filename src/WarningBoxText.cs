/*
 * Builds the feedback shown after a patient is treated. CreateWarningText compares what the player
 * entered with the patient's true conditions, sorts entries into correct, wrongly prescribed and
 * missed lists, and writes them as rich-text blocks, telling conditions from treatments by the six
 * names loaded in Awake. WriteWarning then picks a heading from the discharged, overDiagnosed and
 * patientCaught flags and sets the TextMesh. Both entry lists passed to CreateWarningText are
 * changed by the comparison.
 */
using UnityEngine;
using CoreValues;
using System.Collections.Generic;

public class WarningBoxText : MonoBehaviour
{
    public string warning;
    public bool emailScreen;
    public CurrentPatient currentPatient;

    List<string> conditions = new List<string>();

    void Awake()
    {
        conditions.Add(ValueManager.GET_LIFESTYLE_ADVICE);
        conditions.Add(ValueManager.GET_DIABETES);
        conditions.Add(ValueManager.GET_OSTEOPOROSIS);
        conditions.Add(ValueManager.GET_GU_CANCERS);
        conditions.Add(ValueManager.GET_BREASTCANCER);
        conditions.Add(ValueManager.GET_HIV);
    }

    public void CreateWarningText(bool overDiagnosed, bool patientCaught, List<string> playerEntered, List<string> patientConditions, bool discharged)
    {
        // Nothing is built on the email screen, and WriteWarning is not called from here then.
        if (!emailScreen)
        {
            string colorStart = "<color=lime>";
            string colorEnd = "</color>";

            // Counted before the comparison shrinks patientConditions, so it uses the original
            // count; five or more conditions count as serious.
            bool serious = patientConditions.Count > 4;

            string warningText = string.Empty;



            // A healthy patient skips the comparison entirely and is never serious.
            if (patientConditions.Count == 0)
            {
                warningText = colorStart + "Patient was healthy" + colorEnd;
            }
            else
            {
                List<List<string>> comparison = ComparePlayerAndPatientConditions(playerEntered, patientConditions);

                //IF player got something wrong
                if (comparison[2].Count > 0)
                {
                    // The heading changes when the patient was discharged.
                    if (discharged)
                    {
                        warningText = "<size=17><color=yellow>You missed (selections not applied as patient discharged):</color></size>\n";
                    }
                    else
                    {
                        warningText = "<color=yellow>You missed:</color>\n";
                    }
                  
                    for (int i = 0; i < comparison[2].Count; i++)
                    {
                        if (comparison[2][i] != ValueManager.GET_DUMMY)
                        {
                            // Conditions are listed bare; any other name is tagged as a treatment.
                            string end = CheckIfCondition(comparison[2][i]) ? string.Empty : " <color=white>(treatment)</color>";

                            warningText += colorStart + comparison[2][i] + end + colorEnd + "\n";
                        }
                    }
                }

                // Wrong prescriptions are listed only when nothing was missed.
                if (comparison[1].Count > 0 && comparison[2].Count == 0)
                {
                    warningText += "<color=yellow>You incorrectly prescribed:</color>\n";

                    string falseConditions = string.Empty;
                    string falseTreatments;
                    falseTreatments = "<color=white>And these treatments:</color>\n";

                    bool containedIncorrectTreatment = false;
                    int treatmentCounter = 1;

                    for (int i = 0; i < comparison[1].Count; i++)
                    {
                        //is a condition
                        if (CheckIfCondition(comparison[1][i]))
                        {
                            falseConditions += (colorStart + comparison[1][i] + colorEnd + "\n");
                        }
                        //is a treatment
                        else
                        {
                            // Treatments are paired two per line: odd counts end with a comma,
                            // even ones get a leading space and a line break. E.g. A, B, C gives
                            // "A, B" then "C,", and the trim below turns that trailing comma into
                            // a line break.
                            if (treatmentCounter % 2 != 0 || treatmentCounter == 1)
                            {
                                falseTreatments += (colorStart + comparison[1][i] + colorEnd + ",");
                            }
                            else
                            {
                                falseTreatments += (" " + colorStart + comparison[1][i] + colorEnd + "\n");
                            }
                            treatmentCounter++;
                            containedIncorrectTreatment = true;
                        }
                    }

                    // Trimming commas, spaces and line breaks and then adding one leaves exactly
                    // one line break at the end; with no treatments the header's own line break is
                    // trimmed and put back.
                    char[] charsToTrim = { ',', ' ', '\n' };
                    falseTreatments = falseTreatments.TrimEnd(charsToTrim);

                    if (falseTreatments[falseTreatments.Length - 1] != '\n')
                    {
                        falseTreatments += "\n";
                    }

                    warningText += falseConditions;
                    if (containedIncorrectTreatment)
                    {
                        warningText += falseTreatments;
                    }
                }

                // Correct entries are always listed, built the same way as the wrong ones above.
                if (comparison[0].Count > 0)
                {
                    warningText += "<color=yellow>You correctly prescribed:</color>\n";

                    string correctConditions = string.Empty;
                    string correctTreatments;
                    correctTreatments = "<color=white>And these treatments:</color>\n";

                    bool containedTreatment = false;
                    int treatmentCounter = 1;

                    for (int i = 0; i < comparison[0].Count; i++)
                    {
                        //is a condition
                        if (CheckIfCondition(comparison[0][i]))
                        {
                            correctConditions += (colorStart + comparison[0][i] + colorEnd + "\n");
                        }
                        //is a treatment
                        else
                        {
                            if (treatmentCounter % 2 != 0 || treatmentCounter == 1)
                            {
                                correctTreatments += (colorStart + comparison[0][i] + colorEnd + ",");
                            }
                            else
                            {
                                correctTreatments += (" " + colorStart + comparison[0][i] + colorEnd + "\n");
                            }
                            treatmentCounter++;
                            containedTreatment = true;
                        }
                    }

                    char[] charsToTrim = { ',', ' ', '\n' };
                    correctTreatments = correctTreatments.TrimEnd(charsToTrim);

                    if (correctTreatments[correctTreatments.Length - 1] != '\n')
                    {
                        correctTreatments += "\n";
                    }

                    warningText += correctConditions;

                    if (containedTreatment)
                    {
                        warningText += correctTreatments;
                    }
                }
            }

            warning = warningText;
            WriteWarning(warning, overDiagnosed, patientCaught, serious, discharged);
        }  
    }

    /// <summary>
    /// Any name not among the six conditions from Awake counts as a treatment.
    /// </summary>
    private bool CheckIfCondition(string toCheck)
    {
        if (conditions.Contains(toCheck))
            return true;
        else
            return false;
    }

    void Update()
    {
        
    }
    /// <summary>
    /// Checked in order: a discharge wins over every other flag; otherwise the overDiagnosed and
    /// patientCaught pair picks the heading, with serious choosing emergency care over a complaint.
    /// The email screen, or both flags set, falls to the last branch, which shows the text with
    /// line breaks inserted and no heading.
    /// </summary>
    public void WriteWarning(string warning, bool overDiagnosed, bool patientCaught, bool serious, bool discharged)
    {
        if (!emailScreen && discharged)
        {
            GetComponent<TextMesh>().text = ("Warning:You discharged an ill patient! Patient in care!\n") + warning;
        }
        else if (!emailScreen && !overDiagnosed && !patientCaught)
        {
            if (serious)
            {
                GetComponent<TextMesh>().text = ("Warning:Incorrect diagnosis. Patient in emergency care!\n") + warning;
            }
            else
            {
                GetComponent<TextMesh>().text = ("Warning:Incorrect diagnosis. Patient complained!\n") + warning;
            }
        }
        else if (!emailScreen && overDiagnosed && !patientCaught)
        {
            GetComponent<TextMesh>().text = ("Warning:Patient overdiagnosed! Patient complained!\n" + warning);
        }
        else if (!emailScreen && !overDiagnosed && patientCaught)
        {
            GetComponent<TextMesh>().text = ("Message received:\n") + warning;
        }
        else
        {
            GetComponent<TextMesh>().text = GetComponent<InsertLineBreak>().InsertLineBreaks(warning);
        }
    }

    /// <summary>
    /// Returns [correct, incorrect, missed]. incorrect and missed are the caller's playerEntered
    /// and patientConditions lists themselves, not copies, so matches are removed from them
    /// directly.
    /// </summary>
    private List<List<string>> ComparePlayerAndPatientConditions(List<string> playerEntered, List<string> patientConditions)
    {
        List<string> correct = new List<string>();
        List<string> incorrect = playerEntered;
        List<string> missed = patientConditions;

        // Each match moves to correct and leaves incorrect; in missed it is replaced by the dummy
        // marker rather than removed, so later indices do not shift under i. E.g. patient [A, B]
        // and player [B, C] give correct [B], incorrect [C], missed [A] once the dummy is removed.
        for (int i = 0; i < missed.Count; i++)
        {
            if (incorrect.Contains(missed[i]))
            {

                correct.Add(missed[i]);
                // Remove takes only the first equal entry, so a name entered twice leaves one copy
                // counted as incorrect.
                incorrect.Remove(missed[i]);
                missed.RemoveAt(i);
                missed.Insert(i, ValueManager.GET_DUMMY);
            }
        }

        List<List<string>> comparison = new List<List<string>>();

        missed = RemoveDummy(missed);

        comparison.Add(correct);
        comparison.Add(incorrect);
        comparison.Add(missed);

        return comparison;
    }

    /// <summary>
    /// Removes one dummy per call and recurses until none is left, changing the list in place.
    /// </summary>
    private List<string> RemoveDummy(List<string> toCheck)
    {
        if (toCheck.Count > 0 && toCheck.Contains(ValueManager.GET_DUMMY))
        {
           toCheck.Remove(ValueManager.GET_DUMMY);
           RemoveDummy(toCheck);
        }

        return toCheck;

    }
}
