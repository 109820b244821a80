/*
 * Parses the TextAssets listed in specialConsolePages when the object wakes, and keeps the object
 * alive across scene loads. Each asset becomes one entry of SPECIALCONSOLEPAGES at the same index,
 * holding that asset's '$'-separated sections.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;


public class TextController : MonoBehaviour
{
    public List<List<string>> SPECIALCONSOLEPAGES = new List<List<string>>();
    public List<TextAsset> specialConsolePages = new List<TextAsset>();

    void Awake()
    {
        DontDestroyOnLoad(this);
        int counted = 0;

        for (int i = 0; i < specialConsolePages.Count; i++)
        {
            SPECIALCONSOLEPAGES.Add(ExtractTextFromFile(specialConsolePages[i]));  
        }
    }

    List <string> ExtractTextFromFile(TextAsset text)
    {
        List<string> newTextList = new List<string>();
    char delimiterChar = '$';

    string[] strings = text.text.Split(delimiterChar);


    // Index 0, the text before the first '$', is skipped. Split never yields nulls, so the bound
    // equals the array length. For example, "x$,Hi \n$Bye" gives "Hi" and "Bye".
    for (int i = 1; i < strings.Count(s => s != null); i++ )
    {
        strings[i] = strings[i].TrimEnd();
        int begin;
        // remove commas
        if (strings[i].IndexOf(',') == 0)
            begin = 1;
        else
            begin = 0;
        newTextList.Add(strings[i].Remove(0, begin));
    }

    return newTextList;
    }

    List<List<string>> ExtractTextFromFileAndRemoveCommas(TextAsset text)
    {
        List<List<string>> newTextList = new List<List<string>>();
        char delimiterChar = '$';
        char commaChar = ',';

        string[] strings = text.text.Split(delimiterChar);


        for (int i = 1; i < strings.Count(s => s != null); i++)
        {
            strings[i] = strings[i].TrimEnd();

            // The field before the first comma is dropped. For example, "$,a,b" yields a and b,
            // and a section with no comma yields an empty list.
            string[] commas = strings[i].Split(commaChar);

            List<string> commaList = new List<string>();

            for (int j = 1; j < commas.Length; j++)
                commaList.Add(commas[j]);

            newTextList.Add(commaList);
        }

        return newTextList;
    }
}
