using System.Collections.Generic;

/// <summary>
/// One entry of the diagnosis guide, read from one record of Resources/Diseases/&lt;level&gt;.
/// Record layout, fields separated by '|' (a character the texts never hold; commas are free):
/// <c>$name|intro|graphText|treatmentInfo|treatment1|treatment2...</c>
/// TextManager.ExtractTextFromFile has already split the file on '$', trimmed each record's end
/// and dropped one leading ','. Fields are taken as written, so put no spaces or line breaks around
/// the '|'. A text that is missing or blank becomes " "; the treatments are every non-blank field
/// after treatmentInfo, and with none the list is the one element " ".
/// </summary>
[System.Serializable]
public class Disease
{
    public string name;
    public string intro;
    public string graphText;
    public string treatmentInfo;
    public List<string> treatments = new List<string>();

    public Disease(string entry)
    {
        string[] fields = entry.Split('|');

        name = Field(fields, 0);
        intro = Field(fields, 1);
        graphText = Field(fields, 2);
        treatmentInfo = Field(fields, 3);

        for (int i = 4; i < fields.Length; i++)
        {
            if (fields[i].Trim().Length > 0)
            {
                treatments.Add(fields[i]);
            }
        }

        if (treatments.Count == 0)
        {
            treatments.Add(" ");
        }
    }

    private static string Field(string[] fields, int index)
    {
        if (index >= fields.Length || fields[index].Trim().Length == 0)
        {
            return " ";
        }
        return fields[index];
    }
}
