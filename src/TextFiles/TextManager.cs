/*
 * Static helpers that parse a TextAsset whose sections are separated by '$'. They ignore any text
 * before the first '$' and trim trailing whitespace from each section. One returns each section as
 * a string with a single leading comma removed; the other splits each section on commas and keeps
 * the fields after the first.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;


namespace TextFiles
{
    public class TextManager
    {
        public static List<string> ExtractTextFromFile(TextAsset text)
        {
            List<string> newTextList = new List<string>();
            char delimiterChar = '$';

            string[] strings = text.text.Split(delimiterChar);


            for (int i = 1; i < strings.Count(s => s != null); i++)
            {
                strings[i] = strings[i].TrimEnd();
                int begin;
                // remove commas
                if (strings[i].IndexOf(',') == 0)
                    begin = 1;
                else
                    begin = 0;
                // Only one leading comma is removed: ",,a" becomes ",a", and commas elsewhere are
                // kept.
                newTextList.Add(strings[i].Remove(0, begin));
            }

            return newTextList;
        }

        public static List<List<string>> ExtractTextFromFileAndRemoveCommas(TextAsset text)
        {
            List<List<string>> newTextList = new List<List<string>>();
            char delimiterChar = '$';
            char commaChar = ',';

            string[] strings = text.text.Split(delimiterChar);


            for (int i = 1; i < strings.Count(s => s != null); i++)
            {
                strings[i] = strings[i].TrimEnd();

                string[] commas = strings[i].Split(commaChar);

                List<string> commaList = new List<string>();

                // Starting at 1 drops the field before the first comma, so "$,a,b" yields a and b.
                for (int j = 1; j < commas.Length; j++)
                    commaList.Add(commas[j]);

                newTextList.Add(commaList);
            }

            return newTextList;
        }
    }
}
