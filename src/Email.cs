/*
 * Turns one comma-separated line of email text into a serializable record. One constructor handles
 * ordinary and story emails, and another handles special cheat-word emails. When the line holds a
 * double-quoted section, that section becomes the whole body, so commas inside it don't split
 * fields; the other fields are then read by position. After parsing, placeholder codes in the body
 * are replaced with generated text: patient-choice codes in the ordinary constructor, cheat-word
 * codes in the special one. Generating either kind calls PlayerStats on the scene object named
 * "Player Stats", so that object must exist when such an email is built.
 */
using UnityEngine;
using System.Linq;
using CoreValues;
using System.Collections.Generic;

[System.Serializable]
public class Email
{

    public string greeting;
    public string body;
    public string end;
    public string subject;
    public string from;
    public string priorityMessage;
    public string nameForRef;
    /// <summary>
    /// Action index sent when the player answers with priorityWord;
    /// ValueManager.GET_INDEXFORNOEMAILTOSEND means nothing follows. choiceIndex2 pairs with
    /// priorityWord2 the same way.
    /// </summary>
    public int choiceIndex;
    public int choiceIndex2;

    /// <summary>
    /// Read from the field after from; only the text TRUE, in any case, turns it on.
    /// </summary>
    public bool priority;

    public bool chosen;
    //true when player type in the correct priority word in the email. this email checks that the email has already been replied to



    public string priorityWord;
    public string priorityRewardMessage;
    public string priorityWord2;
    public string priorityRewardMessage2;
    /// <summary>
    /// Read only when the line has exactly the full field count (15 quoted, 16 unquoted); otherwise
    /// specialType stays null and specialTypeIndex stays 0.
    /// </summary>
    public string specialType;
    public int specialTypeIndex;
  


    /// <summary>
    /// Every constructor sets this to true.
    /// </summary>
    public bool newEmail;

    //variables for specialEmails
    public string tempCheatWordType;
    /// <summary>
    /// Filled only by the special-email constructor: tempCheatWordType is the one-use reward type,
    /// or " " for none, and unlockedCheatWord is the type used for a multi-use word when there is
    /// no one-use type.
    /// </summary>
    public string unlockedCheatWord;
    /// <summary>
    /// Set to "normal" or "special" by the parsing constructors; the parameterless constructor
    /// leaves it null.
    /// </summary>
    public string emailType;

    //for regular and story emails and colleague missoin emails
    public Email()
    {
        subject = " ";
        body = " ";
        greeting = " ";
        from = " ";
        end = " ";
        priority = false;
        priorityWord = " ";
        nameForRef = " ";
        priorityRewardMessage = " ";
        // Both choice slots start at the no-email index, so answering this email triggers no
        // follow-up until the fields are overwritten.
        choiceIndex = ValueManager.GET_INDEXFORNOEMAILTOSEND;

        priorityWord2 = " ";
        priorityRewardMessage2 = " ";
        choiceIndex2 = ValueManager.GET_INDEXFORNOEMAILTOSEND;

        chosen = false;
        newEmail = true;
    }

    //regular and story emails. this is looking for normally formatted emails
    public Email(string r)
    {
        char delimiter = ',';
        char quote = '"';

        emailType = "normal";

        //make the email's body a single string rather than split between sections, if quotes are found
        if (r.IndexOf(quote) != -1)
        {
            //get individual sections
            int firstQuote = r.IndexOf(quote);
            // Everything between the first two quotes becomes the body. Example: Subj,Hi,"Body,
            // text",Ref,Bye,From gives the body Body, text. Replacing the body with a comma and
            // each quote with a comma leaves Subj,Hi,,,,,Ref,Bye,From, and dropping the empty
            // pieces leaves Subj, Hi, Ref, Bye, From.
            int secondQuote = r.IndexOf(quote, firstQuote + 1);

            //take body of email and add it to body of email, which is a single string. now everything should be read in properly
            body = r.Substring(firstQuote + 1, secondQuote - firstQuote - 1);

            //remove body and quotes from email and split by ',' to get rest of sections
            string workingEmail = r.Replace(body, ",").Replace(quote, delimiter);

            string[] split = workingEmail.Split(delimiter);
            // Dropping empty pieces removes the gaps left by the quotes. It also means a field
            // left blank in the text shifts every later field down by one position.
            split = split.Where(x => !string.IsNullOrEmpty(x)).ToArray();

            // With the body taken out, four fields (subject, greeting, reference name, closing)
            // are the minimum; with fewer, every field except body stays unset.
            if (split.Length < 4)
            {
                Debug.Log("email does not have all the right parts!");
                Debug.Log(split[split.Length - 1]);
            }

            else
            {
                subject = split[0];
                greeting = split[1];
                nameForRef = split[2];
                end = split[3];
                // The sender is optional: exactly four fields gives a blank from.
                if (split.Count() == 4)
                {
                    from = " ";
                }
                else
                {
                    from = split[4];
                }

                // Defaults for an email without reply data; the branches below overwrite them.
                priority = false;
                priorityMessage = " ";
                priorityWord = " ";
                priorityRewardMessage = " ";
                priorityWord2 = " ";
                priorityRewardMessage2 = " ";

                // Exactly six fields means a priority flag with no reply data: the email is marked
                // priority, but both choice slots trigger nothing.
                if (split.Length == 6 && split[5].ToUpper() == "TRUE")
                {
                    priority = true;
                    priorityMessage = " ";
                    priorityWord = " ";
                    priorityRewardMessage = " ";
                    choiceIndex = ValueManager.GET_INDEXFORNOEMAILTOSEND;

                    priorityWord2 = " ";
                    priorityRewardMessage2 = " ";
                    choiceIndex2 = ValueManager.GET_INDEXFORNOEMAILTOSEND;
                }


                // Longer lines carry reply data: [6] message, [7] first word, [8] its reward
                // message, [9] its action index, and, past ten fields, [10] to [12] with the same
                // data for the second word.
                if (split.Length > 6 && split[5] != string.Empty) //process priority on email
                {
                    if (split[5].ToUpper() == "TRUE")
                    {
                        priority = true;
                    }
                    else
                    {
                        priority = false;
                    }

                    Debug.Log(body);
                    priorityMessage = split[6];
                    priorityWord = split[7];
                    priorityRewardMessage = split[8];
                    // int.Parse throws on a non-numeric field, so the column order in the text
                    // must match exactly.
                    choiceIndex = int.Parse(split[9]);

                    if (split.Length > 10)
                    {

                        priorityWord2 = split[10];
                        priorityRewardMessage2 = split[11];
                        choiceIndex2 = int.Parse(split[12]);
                        chosen = false;
                    }

                    // Only a line of exactly 15 fields carries the special type and its index, at
                    // [13] and [14].
                    if (split.Length == 15)
                    {
                        specialType = split[13];
                        specialTypeIndex = int.Parse(split[14]);
                        Debug.Log(split[13]);
                        Debug.Log(split[14]);
                    }
                }
            }

        }
        else
        {
            // Without quotes the body is a plain field at [2], so every later index is one higher
            // than in the quoted branch, and five fields are the minimum.
            string[] split = r.Split(delimiter);
            split = split.Where(x => !string.IsNullOrEmpty(x)).ToArray();
            if (split.Length < 5)
            {
                Debug.Log("email does not have all the right parts!");
                body = " ";
            }

            else
            {
                subject = split[0];
                greeting = split[1];
                body = split[2];
                nameForRef = split[3];
                end = split[4];

                if (split.Count() == 5)
                {
                    from = " ";
                }
                else
                {
                    from = split[5];
                }


                priority = false;
                priorityMessage = " ";
                priorityWord = " ";
                priorityRewardMessage = " ";
                priorityWord2 = " ";
                priorityRewardMessage2 = " ";

                // Same priority handling as above, shifted by one: seven fields is flag only, more
                // fields carry reply data starting at [7], and exactly 16 fields add the special
                // type.
                if (split.Length == 7 && split[6].ToUpper() == "TRUE")
                {
                    priority = true;
                    priorityMessage = " ";
                    priorityWord = " ";
                    priorityRewardMessage = " ";
                    choiceIndex = ValueManager.GET_INDEXFORNOEMAILTOSEND;


                    priorityWord2 = " ";
                    priorityRewardMessage2 = " ";
                    choiceIndex2 = ValueManager.GET_INDEXFORNOEMAILTOSEND;
                }
                else if (split.Length > 7) //process priority on email
                {

                    if (split[6].ToUpper() == "TRUE")
                    {
                        priority = true;
                    }
                    else
                    {
                        priority = false;
                    }

                    priorityMessage = split[7];
                    priorityWord = split[8];
                    priorityRewardMessage = split[9];
                    choiceIndex = int.Parse(split[10]);


                    if (split.Length > 11)
                    {

                        priorityWord2 = split[11];
                        priorityRewardMessage2 = split[12];
                        choiceIndex2 = int.Parse(split[13]);
                        chosen = false;
                    }

                    if (split.Length == 16)
                    {
                        specialType = split[14];
                        specialTypeIndex = int.Parse(split[15]);
                        Debug.Log(split[14]);
                        Debug.Log(split[15]);
                    }
                }
            }


        }

        // Each call replaces one patient-choice code, so two passes fill at most two codes; a body
        // with no code comes back unchanged.
        for(int i = 0; i < 2; i++)
        {
            
            body = InsertPatientChoiceEmailBody(body);
        }
        newEmail = true;

    }

    //constructor for special emails
    public Email(string r, int noUse)
    {
        // The int parameter only selects this overload and is never read. The field layout matches
        // the ordinary constructor up to from; after it come the one-use cheat type and the
        // unlocked cheat type instead of priority data.
        char delimiter = ',';
        char quote = '"';
        emailType = "special";

        //make the email's body a single string rather than split between sections, if quotes are found
        if (r.IndexOf(quote) != -1)
        {
            //get individual sections
            int firstQuote = r.IndexOf(quote);
            int secondQuote = r.IndexOf(quote, firstQuote + 1);
            //take body of email and add it to body of email, which is a single string. now everything should be read in properly
            body = r.Substring(firstQuote + 1, secondQuote - firstQuote - 1);

            //remove body and quotes from email and split by ',' to get rest of sections
            string workingEmail = r.Replace(body, ",").Replace(quote, delimiter);

            string[] split = workingEmail.Split(delimiter);
            split = split.Where(x => !string.IsNullOrEmpty(x)).ToArray();


            if (split.Length < 4)
            {
                Debug.Log("email does not have all the right parts!");

            }

            else
            {

                subject = split[0];
                greeting = split[1];
                nameForRef = split[2];
                end = split[3];

                if (split.Count() == 4)
                {
                    from = " ";
                }
                else
                {
                    from = split[4];
                }


                // The cheat type fields start at [5] here and at [6] in the unquoted branch; a
                // missing type stays null.
                if (split.Length > 5)
                {
                    tempCheatWordType = split[5];
                    if(split.Length > 6)
                    {
                        unlockedCheatWord = split[6];
                    }
                  
                }
            }

        }
        else
        {
            string[] split = r.Split(delimiter);
            split = split.Where(x => !string.IsNullOrEmpty(x)).ToArray();
            if (split.Length < 5)
            {
                Debug.Log("email does not have all the right parts!");
                body = " ";
            }

            else
            {
                subject = split[0];
                greeting = split[1];
                body = split[2];
                nameForRef = split[3];
                end = split[4];

                if (split.Count() == 5)
                {
                    from = " ";
                }
                else
                {
                    from = split[5];
                }

                if (split.Length > 6)
                {
                    tempCheatWordType = split[6];
                    if (split.Length > 7)
                    {
                        unlockedCheatWord = split[7];
                    }
                }


            }


        }

        //check to see what type of special email, and if it's a one use email. Then, perform the appropriate action. 
        bool admin = nameForRef == ValueManager.GET_ADMIN;
        // admin is true only when nameForRef equals ValueManager.GET_ADMIN, and it changes only
        // the warning text of an extra-time word.
        body = InsertTempCheatWord(body, tempCheatWordType, unlockedCheatWord, admin);
        newEmail = true;

    }

    /// <summary>
    /// Replaces the cheat-word code, or failing that the choice cheat-word code, with generated
    /// reward text. A oneUse of " " means there is no one-use type, so a multi-use word is made
    /// from unlock. Any other value, null included, is treated as a one-use type, and a type that
    /// matches nothing yields the text "none".
    /// </summary>
    private string InsertTempCheatWord(string emailBody, string oneUse, string unlock, bool admin)
    {

        if (emailBody.Contains(ValueManager.GET_EMAILCHEATWORDCODE) == true)
        {
            if (oneUse == " ")
            {

                emailBody = emailBody.Replace(ValueManager.GET_EMAILCHEATWORDCODE, GenerateOneUseCheatWord(unlock, false, false, false));
            }
            else
            {
                emailBody = emailBody.Replace(ValueManager.GET_EMAILCHEATWORDCODE, GenerateOneUseCheatWord(oneUse, true, false, admin));

            }


        }

        else if (emailBody.Contains(ValueManager.GET_EMAILCHEATWORDCODECHOICE))
        {
            if (oneUse == " ")
            {
                emailBody = emailBody.Replace(ValueManager.GET_EMAILCHEATWORDCODECHOICE, GenerateOneUseCheatWord(unlock, false, true, false));

            }
            else
            {
                emailBody = emailBody.Replace(ValueManager.GET_EMAILCHEATWORDCODECHOICE, GenerateOneUseCheatWord(oneUse, true, true, false));

            }
        }


        // If the body opens an italic tag but never closes it, a closing tag is appended at the
        // end.
        if (emailBody.Contains("<i>") && !emailBody.Contains("</i>"))
        {
            emailBody = emailBody + "</i>";
        }

        return emailBody;
    }



    /// <summary>
    /// Finds the first patient-choice code, reads the two digits after it as the reason index and
    /// the next digit as a cheat-word flag, and asks PlayerStats for a matching patient. It then
    /// replaces the code and its digits with a one-line summary. Example: the code followed by 971
    /// gives indexValue 97, containsCheatWord 1, the reason text for 97, and the cheat-word
    /// instruction appended.
    /// </summary>
    private string InsertPatientChoiceEmailBody(string emailBody)
    {
        if (emailBody.Contains(ValueManager.GET_PATIENTCHOICEWORDCODE))
        {
            List<string> patientDetails = new List<string>();
            string cheatWordCommand = string.Empty;
            //produce a string based on index in the emailbody 
            int emailIndex = emailBody.IndexOf(ValueManager.GET_PATIENTCHOICEWORDCODE);
            int digitsIndex = emailIndex + ValueManager.GET_PATIENTCHOICEWORDCODE.Length;
            // At least three characters must follow the code, all digits, or Substring or
            // int.Parse throws.
            int indexValue = int.Parse(emailBody.Substring(digitsIndex, 2));
            int containsCheatWord = int.Parse(emailBody.Substring(digitsIndex + 2, 1));

            // The code below reads the first three entries of the returned list as age, sex and name
            // parts, so the list needs at least three.
            patientDetails = GameObject.Find("Player Stats").GetComponent<PlayerStats>().GeneratePatientForPatientChoice(indexValue, containsCheatWord);

            if(containsCheatWord == 1)
            {

                cheatWordCommand = ValueManager.Get_patientChoiceCheatWordText;
            }
            
         
            string shortReason = string.Empty;
            // Only indices 96 to 98 have a reason text; any other index leaves the reason empty.
            if (indexValue == 98)
            {
                shortReason = ValueManager.Get_emailBodyPatientChoiceNinetyEight;
                
            }

            else if (indexValue == 97)
            {
                shortReason = ValueManager.Get_emailBodyPatientChoiceNinetySeven;
            }

            else if (indexValue == 96)
            {
                shortReason = ValueManager.Get_emailBodyPatientChoiceNinetySix;
            }

            string part1 = patientDetails[0] + " year old " + patientDetails[1] + ", " + patientDetails[2] + ", " + shortReason + ". " + cheatWordCommand;

            // The token is rebuilt from the parsed numbers, so for 971 it matches the text in the
            // body, and Replace removes every copy of it.
            emailBody = emailBody.Replace(ValueManager.GET_PATIENTCHOICEWORDCODE + indexValue.ToString() + containsCheatWord.ToString(), part1);
        }

      
        return emailBody;
    }

    /// <summary>
    /// Builds the email text for a cheat word of the given type and registers the word with
    /// PlayerStats: one-use words go to AddOneUseCheatWord and multi-use words to UnlockCheatWord.
    /// Each word is a prefix for its type plus a number, wrapped in a lime colour tag and followed
    /// by that type's body text and a one-use or multi-use warning.
    /// </summary>
    private string GenerateOneUseCheatWord( string type, bool oneUse, bool choiceCheatWord, bool admin)
    {
        
        // A random type is first resolved to one of five concrete types and is always made
        // one-use.
        if(type == ValueManager.GET_RANDOM)
        {
            if (choiceCheatWord == true)
            {
                return GenerateOneUseCheatWord(ChooseRandomCheatReward(), true, true, admin);
            }

            else
            {
                return GenerateOneUseCheatWord(ChooseRandomCheatReward(), true, false, admin);
            }

        }
        // Range with int bounds excludes the upper bound, so the number is 0 to 99.
        int random = UnityEngine.Random.Range(0, 100);

        // Extra time exists only as a one-use word; asked for a multi-use word, it returns "none"
        // and registers nothing.
        if (type == ValueManager.GET_EXTRATIME)
        {
            if (oneUse == true)
            {
                string word = CheckCheatWord(ValueManager.Get_extraTimeString, random);

                GameObject.Find("Player Stats").GetComponent<PlayerStats>().AddOneUseCheatWord(word, choiceCheatWord);

                word = "<color=lime>" + word + "</color>"; //colorize the text for the emails
                string part1 = (word) + ValueManager.Get_extraTimeEmailBody;
                string part2 = ValueManager.Get_cheatWordOneUseWarning;
                if (admin == true)
                {
                    part2 = ValueManager.Get_adminOneUseWarning;
                }
                word = part1 + part2;
                return word;
                
            }
            else
            {
                return "none";
            }

        }
        else if (type == ValueManager.GET_CLEARGRAPH)
        {
            string word;
            // Multi-use words take the number as drawn with no duplicate check. One-use words go
            // through CheckCheatWord, so they differ from the words already in the one-use list.
            if (oneUse == false)
            {
                 word = ValueManager.Get_clearGraphString + random.ToString();
                GameObject.Find("Player Stats").GetComponent<PlayerStats>().UnlockCheatWord(word);
            }
            else
            {
                word = CheckCheatWord(ValueManager.Get_clearGraphString, random);
                GameObject.Find("Player Stats").GetComponent<PlayerStats>().AddOneUseCheatWord(word, choiceCheatWord);
            }

            word = "<color=lime>" + word + "</color>"; //colorize the text for the emails
            word += ValueManager.Get_clearGraphEmailBody;
            if(oneUse == true)
            {
                word += ValueManager.Get_cheatWordOneUseWarning; 
            }

            else
            {
                word += ValueManager.get_cheatWordMultiUseWarning;
            }

            return word;
        }
        else if(type == ValueManager.GET_REMOVEPOINT)
        {
            string word;
            if (oneUse == false)
            {
                 word = ValueManager.Get_removePointString + random.ToString();
                GameObject.Find("Player Stats").GetComponent<PlayerStats>().UnlockCheatWord(word);
            }
            else
            {
                 word = CheckCheatWord(ValueManager.Get_removePointString, random);
                GameObject.Find("Player Stats").GetComponent<PlayerStats>().AddOneUseCheatWord(word, choiceCheatWord);
            }

            word = "<color=lime>" + word + "</color>"; //colorize the text for the emails
            word += ValueManager.Get_removePointEmailBody;
            if (oneUse == true)
            {
                word += ValueManager.Get_cheatWordOneUseWarning;
            }

            else
            {
                word += ValueManager.get_cheatWordMultiUseWarning;
            }

            return word;
        }
        else if(type == ValueManager.GET_REDUCENOISE)
        {
            string word;
            if (oneUse == false)
            {
              word = ValueManager.Get_reduceNoiseString + random.ToString();
                GameObject.Find("Player Stats").GetComponent<PlayerStats>().UnlockCheatWord(word);
            }
            else
            {
                 word = CheckCheatWord(ValueManager.Get_reduceNoiseString, random);
                GameObject.Find("Player Stats").GetComponent<PlayerStats>().AddOneUseCheatWord(word, choiceCheatWord);
            }

            word = "<color=lime>" + word + "</color>"; //colorize the text for the emails
            word += ValueManager.Get_reduceNoiseEmailBody;

            if (oneUse == true)
            {
                word += ValueManager.Get_cheatWordOneUseWarning;
            }

            else
            {
                word += ValueManager.get_cheatWordMultiUseWarning;
            }

            return word;
        }

        else if (type == ValueManager.GET_REMOVEPATIENT)
        {
            // Remove-patient words are one-use only and use the drawn number directly, without
            // going through CheckCheatWord.
            if (oneUse == true)
            {
                string word = ValueManager.Get_removePatientString + random.ToString();
                GameObject.Find("Player Stats").GetComponent<PlayerStats>().AddOneUseCheatWord(word, choiceCheatWord);

                word = "<color=lime>" + word + "</color>"; //colorize the text for the emails
                string part1 = word + ValueManager.Get_removePatientEmailBody;
                word = part1 + ValueManager.Get_cheatWordOneUseWarning; 
                return word;
            }
            else
            {
                return "none";
            }
        }

        else if (type == ValueManager.GET_CATCHPATIENT)
        {
            if (oneUse == true)
            {
                string word = CheckCheatWord(ValueManager.Get_catchPatientString, random);
                GameObject.Find("Player Stats").GetComponent<PlayerStats>().AddOneUseCheatWord(word, choiceCheatWord);

                word = "<color=lime>" + word + "</color>"; //colorize the text for the emails
               string part1 = word + ValueManager.Get_catchPatientEmailBody;  
                word = part1 + ValueManager.Get_cheatWordOneUseWarning;
                return word;
            }
            else
            {
                return "none";
            }
        }
        // Any type not matched above, including null, produces "none".
        return "none";
    }


    /// <summary>
    /// Picks one of five reward types with equal chance; remove patient is never picked. Range(0,
    /// 5) gives 0 to 4, so one of the branches always returns before the final line.
    /// </summary>
    private string ChooseRandomCheatReward()
    {
        int random = UnityEngine.Random.Range(0, 5);

        if (random == 0)
        {
            return ValueManager.GET_EXTRATIME;
        }

        else if (random == 1)
        {
            return ValueManager.GET_CLEARGRAPH;
        }

        else if (random == 2)
        {
            return ValueManager.GET_REMOVEPOINT;
        }

        else if (random == 3)
        {
            return ValueManager.GET_REDUCENOISE;
        }

        else if (random == 4)
        {
            return ValueManager.GET_CATCHPATIENT;
        }


        return "none";

    }

    /// <summary>
    /// Appends the number to the prefix and, while that word is already in
    /// PlayerStats.oneUseCheatWords, tries the next number. Example: if prefix42 is taken and
    /// prefix43 is free, a draw of 42 returns prefix43. The number can go past 99 when a run of
    /// words is taken.
    /// </summary>
    private string CheckCheatWord(string cheatWord, int random)
    {
        List<string> oneUseWords = GameObject.Find("Player Stats").GetComponent<PlayerStats>().oneUseCheatWords;
        string tempWord = cheatWord + random.ToString();

        if (!oneUseWords.Contains(tempWord))
        {
            return tempWord;
        }

        else
        {
            random = random + 1;
            return CheckCheatWord(cheatWord, random++);
        }

    }
}
