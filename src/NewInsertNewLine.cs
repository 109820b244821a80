/*
 * Replaces each literal two-character sequence backslash-n in the text with the platform newline
 * and leaves all other text unchanged.
 */
using UnityEngine;
using System;

public class NewInsertNewLine : MonoBehaviour
{
    public string InsertNewLine(string text)
    {
        string r = text;
        if (text.Contains(@"\n"))
        {
            r = text.Replace(@"\n", Environment.NewLine);
        }
        return r;
    }
}
