using UnityEngine;
using System.Collections.Generic;

public class InsertLineBreak : MonoBehaviour 
{

    /// <summary>
    /// The target characters per line. Breaks go on spaces at or before this column.
    /// </summary>
    public int cutOff;
    public int newLineCounter;
    public bool insertRichTextFormatting;
    public bool breakWord;

    private List<string> richTextFormat = new List<string>();
    private List<int> richTextIndexes = new List<int>();

    public string InsertLineBreaks(string s)
    {
        string t = s;
        string newLine = "\n";
        newLineCounter = 0;


        List<string> ts = new List<string>();
        if (insertRichTextFormatting)
        {
            richTextFormat.Clear();   // ensure only one string is shown- if the function is called from multiple sources then the function could add similar strings to optionsText more than once
            richTextIndexes.Clear();
            // Each pass strips the first tag and records where it was. E.g. "<b>hi</b>" stores
            // "<b>" at 0 and "</b>" at 2. Every '<' needs a later '>'.
            while (t.Contains("<")) { t = FindAndExtractRichTextFormatting(t); } // rich text may have more than one rich text format
        }

        // Each piece ends at an '@' and is wrapped on its own, so line length restarts after a
        // manual break.
        if (t.Contains("@")) // For adding user specified line break via @
        {
            for (int i = 0; i < t.Length; i++)
            {
                if (t[i].ToString() == "@")
                {
                    ts.Add(t.Substring(0, i + 1));
                    t = t.Remove(0, i + 1);
                    newLineCounter++;
                    i = -1;
                }
            }
            ts.Add(t);
            t = string.Empty;
            for (int i = 0; i < ts.Count; i++)
            {
                ts[i] = FindAndInsertLineBreaks(ts[i]);

                t = t + ts[i];
            }
        }
        else t = FindAndInsertLineBreaks(t);

        // Swapping '@' for "\n" keeps the length, so the stored tag positions still line up.
        for (int i = 0; i < t.Length; i++) // replace @ with \n
        {
            if (t[i].ToString() == "@")
            {
                t = t.Remove(i, 1);
                t = t.Insert(i, newLine);
                newLineCounter++;
            }
        }

        // re-instate rich text formatting
        if (insertRichTextFormatting)
        {
            t = ReInsertRichTextFormatting(t);
        }

        return t;
    }

    private string FindAndInsertLineBreaks(string s)
    {
        string t = s;
        string newLine = "\n"; // allows for a line break 

        // Only text longer than cutOff + 1 characters is wrapped.
        if (s.Length - 1 > cutOff && s.Length != 0)
        {
            // E.g. 70 characters with cutOff 20 gives 69 / 20 = 3 breaks.
            int cutCounter = (s.Length -1) / cutOff;
            int i = cutOff;

            // there need to be some line breaks
            for (int j = 1; j <= cutCounter; j++)
            {
                char[] chars = t.ToCharArray();
                if (chars[i].ToString() == " ")
                {
                    newLine = "\n";
                    newLineCounter++;
                    t = t.Remove(i, 1);
                    t = t.Insert(i, newLine);
                    i = i + cutOff;
                    // Adds another break when text is still left past the next cut point.
                    if (j == cutCounter && t.Length > i) cutCounter++;
                }
                else
                {
                    // With no space at the cut, looks back up to 15 characters for one. If none is
                    // found, i stays put and the next pass tries the same spot.
                    int limit = t.Length > 15 ? 15 : t.Length;
                    for (int k = 1; k <= limit; k++) // eg 70/20 is 3.5 so 3 breaks, if t.Length = 35 then limit is set to 15. else set to t.Length
                    {
                        if ((i - k) == 0)
                        {
                            break;
                        }
                        if (chars[i - k].ToString() == " ")
                        {
                            newLine = "\n";
                            newLineCounter++;
                            t = t.Remove(i - k, 1);
                            t = t.Insert(i - k, newLine);
                            i = (i - k) + 1 + cutOff;
                            if (j == cutCounter && t.Length > i) cutCounter++;
                            break;
                        }
                    }
                }
            }
            if (breakWord && t.LastIndexOf('\n', cutOff) < 0)
            {
                // Inserts "-\n" at cutOff when the first line has no break.
                t = t.Insert(cutOff, "-" + newLine);
            }
            return t;
        }
        return s;
    }

    private string FindAndExtractRichTextFormatting(string s)
    {
        int indexofLeftBracket = s.IndexOf('<');
        richTextIndexes.Add(indexofLeftBracket);
        int indexofRightBracket = s.IndexOf('>', indexofLeftBracket) + 1; // plus 1 as we need to then subtract (at the end of this function) an extra value of one as we started this count from 0
        string rTFormat = s.Substring(indexofLeftBracket, indexofRightBracket - indexofLeftBracket);
        richTextFormat.Add(rTFormat);
        s = s.Remove(indexofLeftBracket, indexofRightBracket - indexofLeftBracket);

        return s;
    }

    private string ReInsertRichTextFormatting(string s)
    {
        int lengthCounter = 0;
        for (int i = 0; i < richTextFormat.Count; i++) // if therte are more than one rich text formatting, the index is messed up unless the length of the previous rich text string is added into it
        {
            lengthCounter += i > 0 ? richTextFormat[i - 1].Length : 0;
            s = s.Insert(richTextIndexes[i] + lengthCounter, richTextFormat[i]);
        }
        return s;
    }

}
