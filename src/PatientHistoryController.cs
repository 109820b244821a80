using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The patient history card: gives each patient a first name and shows name, age, gender and the
/// lifestyle note, which is the only sign that a patient needs lifestyle advice. Also makes the
/// display details of the choice patients offered in emails.
/// Scene: on a GameObject named "PatientHistory" that stays active at every level (PlayerStats finds
/// it by name on every wrong diagnosis, and while emails are built); hide a child display instead.
/// Wire nameText, ageText, genderText and hintText (TextMesh, on the child display). Choice patients
/// need no wiring.
/// </summary>
public class PatientHistoryController : MonoBehaviour {

    public TextMesh nameText;
    public TextMesh ageText;
    public TextMesh genderText;
    public TextMesh hintText;

    /// <summary>
    /// The current patient's first name.
    /// </summary>
    public string firstName;

    private string[] maleNames = { "James", "Tom", "Ahmed", "Lewis", "Daniel", "Raj", "Oliver", "Sam", "Marek", "George" };
    private string[] femaleNames = { "Sarah", "Emma", "Priya", "Grace", "Hannah", "Amira", "Lucy", "Joan", "Elena", "Ruth" };
    private string[] unhealthyNotes = { "Drinks heavily most nights", "Smokes twenty a day", "Drinks and smokes daily", "Heavy drinker, no exercise" };
    private string[] healthyNotes = { "Non-smoker, drinks rarely", "Walks daily, does not drink", "Non-smoker, active", "Drinks only on special occasions" };

    /// <summary>
    /// A new name for the arriving patient, shown with age, gender and the lifestyle note.
    /// </summary>
    public void GetPatientInfo (int age, bool needsLifeAdvice, string gender, List<string> chatWords) {
        firstName = GenerateName(gender);
        ShowInfo(age.ToString(), gender, firstName, LifestyleNote(needsLifeAdvice));
    }

    /// <summary>
    /// Returns [age, gender, name, lifestyle note]: everything needed to show this patient on a
    /// later day.
    /// </summary>
    public List<string> GenerateChoicePatient (Patient p) {
        List<string> details = new List<string>();
        details.Add(p.age.ToString());
        details.Add(p.gender);
        details.Add(GenerateName(p.gender));
        details.Add(LifestyleNote(p.needsLifeAdvice));
        return details;
    }

    /// <summary>
    /// Shows a stored choice patient; the last entry of details is the cheat flag and is not shown.
    /// </summary>
    public void DisplayInfoForChoicePatients (int age, List<string> details) {
        firstName = details[2];
        ShowInfo(age.ToString(), details[1], details[2], details[3]);
    }

    private void ShowInfo (string age, string gender, string name, string note) {
        nameText.text = "Name: " + name;
        ageText.text = "Age: " + age;
        genderText.text = "Gender: " + gender;
        hintText.text = "Lifestyle: " + note;
    }

    private string GenerateName (string gender) {
        string[] names = gender == CoreValues.ValueManager.GET_MALEGENDER ? maleNames : femaleNames;
        return names[Random.Range(0, names.Length)];
    }

    private string LifestyleNote (bool needsLifeAdvice) {
        string[] notes = needsLifeAdvice ? unhealthyNotes : healthyNotes;
        return notes[Random.Range(0, notes.Length)];
    }
}
