/*
 * Generates a random patient record: an age, a gender, four condition flags, an ordered list of
 * condition strings and three chat words. The numbered constructor draws from Unity's Random and
 * checks each draw against probabilities and condition strings read from CoreValues.ValueManager.
 * Each patientType level stacks more possible conditions on top of the level below it. Later rolls
 * read the list that earlier rolls built, as the HIV cart choice and the preop-chemo duplicate
 * check do. Gender starts as a single space so that a final step can fill it only when no branch
 * chose one, and RandomNumber is the shared 0-or-1 coin that also writes into the private random
 * field.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class Patient
{
    /// <summary>
    /// Each flag is set true in the same branch that appends its matching condition string, so code
    /// may read either the flag or the list. A level that never rolls a condition leaves its flag
    /// at false.
    /// </summary>
    public bool osteo;
    public bool diabetes;
    public bool breast;
    public bool hiv;
    /// <summary>
    /// Holds the last value returned by RandomNumber, 0 or 1, and is the value the parameterless
    /// constructor switches on.
    /// </summary>
    int random;
    /// <summary>
    /// Rolled once from the configured range and re-rolled below 50 only at level 4 when
    /// osteoporosis is picked. Levels 5 to 13 and 96 to 98 compare it with 50, and levels 6 to 13
    /// also compare it with 75, to add follow-up entries.
    /// </summary>
    public int age;
    /// <summary>
    /// After the numbered constructor finishes, this holds GET_MALEGENDER or GET_FEMALEGENDER; the
    /// single-space value is only a marker used during construction.
    /// </summary>
    public string gender;
    public bool needsLifeAdvice;
    /// <summary>
    /// An ordered list of condition strings in the order they were rolled. A List keeps duplicates,
    /// which is why some branches check Contains before appending preop chemo.
    /// </summary>
    public List<string> patientConditions = new List<string>();
    /// <summary>
    /// Filled with three entries drawn from chatTypes at the end of the numbered constructor; draws
    /// are independent, so the same word can appear more than once.
    /// </summary>
    public List<string> patientChatWords= new List<string>();

    /// <summary>
    /// Sets only osteo and breast and draws nothing else, so age stays 0, gender stays null and
    /// both lists stay as empty as their initializers made them.
    /// </summary>
    public Patient()
    {
        switch (random)
        {
            case 1:
                osteo = true;
                breast= false;
                break;
            default:
                osteo = false;
                breast= false;
                break;
        }
    }
    /// <summary>
    /// Builds a patient of type patientType. Levels 0 to 13 add conditions step by step, and 96 to 99
    /// are fixed or forced setups. Any other value gets only an age, a gender and chat words.
    /// Within a level, conditions are appended in this order: lifestyle, diabetes, osteoporosis,
    /// breast, GU cancers, HIV. The later checks read entries added by the earlier ones, so this
    /// order must be kept.
    /// </summary>
    public Patient(int patientType)
    {

        string[] cancerConditions ={
            CoreValues.ValueManager.GET_BLADDER_CANCER,
				CoreValues.ValueManager.GET_STOMACH_CANCER,
				CoreValues.ValueManager.GET_BOWEL_CANCER
		};
        patientConditions.Clear();
        // A single space marks that no gender has been chosen yet. Branches that pick a gender
        // overwrite it, and the check near the end fills it only while it still equals this
        // marker.
        gender = " ";
        // Unity's integer Random.Range excludes its upper bound, so age falls between GET_MIN_AGE
        // and GET_MAX_AGE minus one; for example, bounds of 18 and 90 would yield ages 18 through
        // 89.
        age = Random.Range(CoreValues.ValueManager.GET_MIN_AGE, CoreValues.ValueManager.GET_MAX_AGE);
        // Level 0 adds no conditions, so the patient ends with an empty list, a fallback gender
        // and chat words.
        if (patientType == 0)
        {
            needsLifeAdvice = false;
        }
        if (patientType == 1)
        {
            osteo = false;
            // Integer Random.Range(1, 3) returns 1 or 2 with equal odds, so on average half of
            // patients get lifestyle advice. Every rolled level opens with this same coin.
            int alcohol = Random.Range(1, 3);
            if (alcohol == 1)
            {
                needsLifeAdvice = false;
            }
            else
            {
                needsLifeAdvice = true;
                patientConditions.Add(CoreValues.ValueManager.GET_LIFESTYLE_ADVICE);
            }
        }
        // Level 2 adds a diabetes roll on top of level 1; unlike every other level that rolls
        // diabetes, it appends no insulin-injection entry.
        if (patientType == 2)
        {
            int alcohol = Random.Range(1, 3);
            if (alcohol == 1)
            {
                needsLifeAdvice = false;
            }
            else
            {
                needsLifeAdvice = true;
                patientConditions.Add(CoreValues.ValueManager.GET_LIFESTYLE_ADVICE);
            }
            // The float Random.Range includes both ends, 0 and 1. The patient is diabetic when the
            // configured chance is strictly greater than the roll: with a chance of 0.3, a roll of
            // 0.25 gives diabetes and a roll of 0.3 does not, and a chance of 0 never gives it.
            float chanceToBeDiabetic = Random.Range(0.0f, 1.0f);
            if (CoreValues.ValueManager.get_chanceOfDiatbetes > chanceToBeDiabetic)
            {
                diabetes = true;
                patientConditions.Add(CoreValues.ValueManager.GET_DIABETES);
            }
            else
                diabetes = false;
        }
        // Level 3 is level 2 plus an insulin-injection entry, appended straight after the diabetes
        // entry whenever diabetes is picked.
        if (patientType == 3)
        {
            int alcohol = Random.Range(1, 3);
            if (alcohol == 1)
            {
                needsLifeAdvice = false;
            }
            else
            {
                needsLifeAdvice = true;
                patientConditions.Add(CoreValues.ValueManager.GET_LIFESTYLE_ADVICE);
            }

            float chanceToBeDiabetic = Random.Range(0.0f, 1.0f);
            if (CoreValues.ValueManager.get_chanceOfDiatbetes > chanceToBeDiabetic)
            {
                diabetes = true;
                patientConditions.Add(CoreValues.ValueManager.GET_DIABETES);
                patientConditions.Add(CoreValues.ValueManager.GET_NEEDS_INSULIN_INJECTION);
            }
            else
                diabetes = false;
        }
        // Level 4 adds an osteoporosis roll after the diabetes roll.
        if (patientType == 4)
        {
            int alcohol = Random.Range(1, 3);
            if (alcohol == 1)
            {
                needsLifeAdvice = false;
            }
            else
            {
                needsLifeAdvice = true;
                patientConditions.Add(CoreValues.ValueManager.GET_LIFESTYLE_ADVICE);
            }

            float chanceToBeDiabetic = Random.Range(0.0f, 1.0f);
            if (CoreValues.ValueManager.get_chanceOfDiatbetes > chanceToBeDiabetic)
            {
                diabetes = true;
                patientConditions.Add(CoreValues.ValueManager.GET_DIABETES);
                patientConditions.Add(CoreValues.ValueManager.GET_NEEDS_INSULIN_INJECTION);
            }
            else
                diabetes = false;

            // This uses the same strict greater-than test as the diabetes roll on a separate draw,
            // so diabetes and osteoporosis are picked independently of each other.
            float chanceToBeOsteo = Random.Range(0.0f, 1.0f);
            if (CoreValues.ValueManager.get_chanceOfOsteo > chanceToBeOsteo)
            {
                osteo = true;
                patientConditions.Add(CoreValues.ValueManager.GET_OSTEOPOROSIS);
                // Age is re-rolled with 50 as the excluded upper bound, so the new age replaces
                // the first roll and is at most 49 when GET_MIN_AGE is below 50.
                age = Random.Range(CoreValues.ValueManager.GET_MIN_AGE, 50);

            }
            else
                osteo = false;
        }
        // Level 5 keeps the first age and instead appends a follow-up scan for osteoporosis
        // patients aged 50 or more.
        if (patientType == 5)
        {
            int alcohol = Random.Range(1, 3);
            if (alcohol == 1)
            {
                needsLifeAdvice = false;
            }
            else
            {
                needsLifeAdvice = true;
                patientConditions.Add(CoreValues.ValueManager.GET_LIFESTYLE_ADVICE);
            }
            float chanceToBeDiabetic = Random.Range(0.0f, 1.0f);
            if (CoreValues.ValueManager.get_chanceOfDiatbetes > chanceToBeDiabetic)
            {
                diabetes = true;
                patientConditions.Add(CoreValues.ValueManager.GET_DIABETES);
                patientConditions.Add(CoreValues.ValueManager.GET_NEEDS_INSULIN_INJECTION);
            }
            else
                diabetes = false;

            float chanceToBeOsteo = Random.Range(0.0f, 1.0f);
            if (CoreValues.ValueManager.get_chanceOfOsteo > chanceToBeOsteo)
            {
                osteo = true;
                patientConditions.Add(CoreValues.ValueManager.GET_OSTEOPOROSIS);
                // The bound is inclusive: age 50 gets the scan and age 49 does not.
                if (age >= 50)
                {
                    patientConditions.Add(CoreValues.ValueManager.GET_FOLLOW_UP_SCAN);
                }
            }
            else
                osteo = false;

        }
        // Level 6 adds a drugs entry for osteoporosis patients aged 75 or more.
        if (patientType == 6)
        {
            int alcohol = Random.Range(1, 3);
            if (alcohol == 1)
            {
                needsLifeAdvice = false;
            }
            else
            {
                needsLifeAdvice = true;
                patientConditions.Add(CoreValues.ValueManager.GET_LIFESTYLE_ADVICE);
            }
            float chanceToBeDiabetic = Random.Range(0.0f, 1.0f);
            if (CoreValues.ValueManager.get_chanceOfDiatbetes > chanceToBeDiabetic)
            {
                diabetes = true;
                patientConditions.Add(CoreValues.ValueManager.GET_DIABETES);
                patientConditions.Add(CoreValues.ValueManager.GET_NEEDS_INSULIN_INJECTION);
            }
            else
                diabetes = false;

            float chanceToBeOsteo = Random.Range(0.0f, 1.0f);
            if (CoreValues.ValueManager.get_chanceOfOsteo > chanceToBeOsteo)
            {
                osteo = true;
                patientConditions.Add(CoreValues.ValueManager.GET_OSTEOPOROSIS);
                if (age >= 50)
                {
                    patientConditions.Add(CoreValues.ValueManager.GET_FOLLOW_UP_SCAN);
                }
                // Both age checks run independently, so a patient aged 75 or more gets the scan
                // and then the drugs, while a patient aged 50 to 74 gets only the scan.
                if (age >= 75)
                {
                    patientConditions.Add(CoreValues.ValueManager.GET_DRUGS);
                }
            }
            else
                osteo = false;
        }
        // Level 7 adds the first GU-cancer roll, and a hit always brings a preop-chemo entry with
        // it.
        if (patientType == 7)
        {
            int alcohol = Random.Range(1, 3);
            if (alcohol == 1)
            {
                needsLifeAdvice = false;
            }
            else
            {
                needsLifeAdvice = true;
                patientConditions.Add(CoreValues.ValueManager.GET_LIFESTYLE_ADVICE);
            }
            float chanceToBeDiabetic = Random.Range(0.0f, 1.0f);
            if (CoreValues.ValueManager.get_chanceOfDiatbetes > chanceToBeDiabetic)
            {
                diabetes = true;
                patientConditions.Add(CoreValues.ValueManager.GET_DIABETES);
                patientConditions.Add(CoreValues.ValueManager.GET_NEEDS_INSULIN_INJECTION);
            }
            else
                diabetes = false;

            float chanceToBeOsteo = Random.Range(0.0f, 1.0f);
            if (CoreValues.ValueManager.get_chanceOfOsteo > chanceToBeOsteo)
            {
                osteo = true;
                patientConditions.Add(CoreValues.ValueManager.GET_OSTEOPOROSIS);
                if (age >= 50)
                {
                    patientConditions.Add(CoreValues.ValueManager.GET_FOLLOW_UP_SCAN);
                }
                if (age >= 75)
                {
                    patientConditions.Add(CoreValues.ValueManager.GET_DRUGS);
                }
            }
            else
                osteo = false;

            // This roll spans only 0 to 0.8, so the configured GU chance is in effect divided by
            // 0.8. For example, a chance of 0.4 hits when the roll is below 0.4, which is half the
            // range, and any chance of 0.8 or more hits except on a roll of exactly 0.8.
            float chanceLikelyGU =Random.Range(0.0f, .8f);
            if (chanceLikelyGU < CoreValues.ValueManager.get_chanceOfGuCancers)
            {
                patientConditions.Add(CoreValues.ValueManager.GET_GU_CANCERS);
                patientConditions.Add(CoreValues.ValueManager.GET_PREOPCHEMO);
            }
        }

        // Level 8 splits the GU outcome into two treatments.
        if (patientType == 8)
        {
            int alcohol = Random.Range(1, 3);
            if (alcohol == 1)
            {
                needsLifeAdvice = false;
            }
            else
            {
                needsLifeAdvice = true;
                patientConditions.Add(CoreValues.ValueManager.GET_LIFESTYLE_ADVICE);
            }
            float chanceToBeDiabetic = Random.Range(0.0f, 1.0f);
            if (CoreValues.ValueManager.get_chanceOfDiatbetes > chanceToBeDiabetic)
            {
                diabetes = true;
                patientConditions.Add(CoreValues.ValueManager.GET_DIABETES);
                patientConditions.Add(CoreValues.ValueManager.GET_NEEDS_INSULIN_INJECTION);
            }
            else
                diabetes = false;

            float chanceToBeOsteo = Random.Range(0.0f, 1.0f);
            if (CoreValues.ValueManager.get_chanceOfOsteo > chanceToBeOsteo)
            {
                osteo = true;
                patientConditions.Add(CoreValues.ValueManager.GET_OSTEOPOROSIS);
                if (age >= 50)
                {
                    patientConditions.Add(CoreValues.ValueManager.GET_FOLLOW_UP_SCAN);
                }
                if (age >= 75)
                {
                    patientConditions.Add(CoreValues.ValueManager.GET_DRUGS);
                }
            }
            else
                osteo = false;

            // Unlike level 7, this roll uses the full 0 to 1 range. A hit appends GU cancers, then
            // a separate second roll adds chemotherapy-and-surgery when it is below the
            // two-cancers chance, or preop chemo otherwise, so exactly one of the two follows the
            // GU entry.
            float chanceLikelyGU = Random.Range(0.0f, 1.0f);
            if (chanceLikelyGU < CoreValues.ValueManager.get_chanceOfGuCancers)
            {
                patientConditions.Add(CoreValues.ValueManager.GET_GU_CANCERS);
                chanceLikelyGU = Random.Range(0.0f, 1.0f);
                if(chanceLikelyGU <CoreValues.ValueManager.get_chanceOfTwoCancers)
                {
                    patientConditions.Add (CoreValues.ValueManager.GET_CHEMOTHERAPY_AND_SURGERY);
                }
                else
                    patientConditions.Add (CoreValues.ValueManager.GET_PREOPCHEMO);
            }
        }
        // Level 9 picks gender inside the branch and adds an immunotherapy chance to the GU chain.
        if (patientType == 9)
        {
            int alcohol = Random.Range(1, 3);
            if (alcohol == 1)
            {
                needsLifeAdvice = false;
            }
            else
            {
                needsLifeAdvice = true;
                patientConditions.Add(CoreValues.ValueManager.GET_LIFESTYLE_ADVICE);
            }
            float chanceToBeDiabetic = Random.Range(0.0f, 1.0f);
            if (CoreValues.ValueManager.get_chanceOfDiatbetes > chanceToBeDiabetic)
            {
                diabetes = true;
                patientConditions.Add(CoreValues.ValueManager.GET_DIABETES);
                patientConditions.Add(CoreValues.ValueManager.GET_NEEDS_INSULIN_INJECTION);
            }
            else
                diabetes = false;

            float chanceToBeOsteo = Random.Range(0.0f, 1.0f);
            if (CoreValues.ValueManager.get_chanceOfOsteo > chanceToBeOsteo)
            {
                osteo = true;
                patientConditions.Add(CoreValues.ValueManager.GET_OSTEOPOROSIS);
                if (age >= 50)
                {
                    patientConditions.Add(CoreValues.ValueManager.GET_FOLLOW_UP_SCAN);
                }
                if (age >= 75)
                {
                    patientConditions.Add(CoreValues.ValueManager.GET_DRUGS);
                }
            }
            else
                osteo = false;



            float chanceOfBreast;

            // RandomNumber returns 1 for male and 0 for female with about equal odds. Setting
            // gender here replaces the space marker, so the fallback near the end does not roll
            // gender again.
            int genderint = RandomNumber();
            if (genderint == 1)
            {
                gender = CoreValues.ValueManager.GET_MALEGENDER;
                chanceOfBreast = CoreValues.ValueManager.get_chanceOfBreastMale;
            }
            else
            {
                gender = CoreValues.ValueManager.GET_FEMALEGENDER;
                chanceOfBreast = CoreValues.ValueManager.get_chanceOfBreastFemale;
            }
            float chanceLikelyGU = Random.Range(0.0f, 1.0f);
            if (chanceLikelyGU < CoreValues.ValueManager.get_chanceOfGuCancers)
            {
                patientConditions.Add(CoreValues.ValueManager.GET_GU_CANCERS);
                chanceLikelyGU = Random.Range(0.0f, 1.0f);
                if(chanceLikelyGU <CoreValues.ValueManager.get_chanceOfTwoCancers)
                {
                    patientConditions.Add (CoreValues.ValueManager.GET_CHEMOTHERAPY_AND_SURGERY);
                    // Immunotherapy can only be reached through the chemotherapy-and-surgery
                    // branch, so it needs three successive hits. For example, chances of 0.5, 0.4
                    // and 0.25 give odds of 0.5 × 0.4 × 0.25 = 0.05.
                    chanceLikelyGU = Random.Range(0.0f, 1.0f);
                    if(chanceLikelyGU <CoreValues.ValueManager.get_chanceOfThreeCancers)
                    {
                        patientConditions.Add (CoreValues.ValueManager.GET_IMMUNOTHERAPY);
                    }
                }
                else
                    patientConditions.Add (CoreValues.ValueManager.GET_PREOPCHEMO);
            }
        }

        // Level 10 adds a breast-cancer roll whose chance depends on the gender just picked.
        if (patientType == 10)
        {
            int alcohol = Random.Range(1, 3);
            if (alcohol == 1)
            {
                needsLifeAdvice = false;
            }
            else
            {
                needsLifeAdvice = true;
                patientConditions.Add(CoreValues.ValueManager.GET_LIFESTYLE_ADVICE);
            }
            float chanceToBeDiabetic = Random.Range(0.0f, 1.0f);
            if (CoreValues.ValueManager.get_chanceOfDiatbetes > chanceToBeDiabetic)
            {
                diabetes = true;
                patientConditions.Add(CoreValues.ValueManager.GET_DIABETES);
                patientConditions.Add(CoreValues.ValueManager.GET_NEEDS_INSULIN_INJECTION);
            }
            else
                diabetes = false;

            float chanceToBeOsteo = Random.Range(0.0f, 1.0f);
            if (CoreValues.ValueManager.get_chanceOfOsteo > chanceToBeOsteo)
            {
                osteo = true;
                patientConditions.Add(CoreValues.ValueManager.GET_OSTEOPOROSIS);
                if (age >= 50)
                {
                    patientConditions.Add(CoreValues.ValueManager.GET_FOLLOW_UP_SCAN);
                }
                if (age >= 75)
                {
                    patientConditions.Add(CoreValues.ValueManager.GET_DRUGS);
                }
            }
            else
                osteo = false;

            float chanceOfBreast;

            int genderint = RandomNumber();
            if (genderint == 1)
            {
                gender = CoreValues.ValueManager.GET_MALEGENDER;
                chanceOfBreast = CoreValues.ValueManager.get_chanceOfBreastMale;
            }
            else
            {
                gender = CoreValues.ValueManager.GET_FEMALEGENDER;
                chanceOfBreast = CoreValues.ValueManager.get_chanceOfBreastFemale;
            }

            // The variable chanceLikelyGU is reused here for the breast roll and again for the GU
            // rolls below. Each use takes a fresh draw, so no value carries over from one cancer
            // to the other.
            float chanceLikelyGU = Random.Range(0.0f,1.0f);
            // The threshold is get_chanceOfBreastMale or get_chanceOfBreastFemale, assigned in the
            // gender branch above. Moving this roll before that branch would leave chanceOfBreast
            // unassigned, and C#'s definite-assignment rule would stop the code compiling.
            if(chanceLikelyGU < chanceOfBreast)
            {
                breast = true;
                patientConditions.Add(CoreValues.ValueManager.GET_BREASTCANCER);
                patientConditions.Add (CoreValues.ValueManager.GET_SURGERY_AND_RADIOTHERAPY);
            }
            else
                breast= false;



            // A fresh roll decides GU cancers regardless of the breast result, so one patient can
            // have both cancers.
            chanceLikelyGU = Random.Range(0.0f, 1.0f);
            if (chanceLikelyGU < CoreValues.ValueManager.get_chanceOfGuCancers)
            {
                patientConditions.Add(CoreValues.ValueManager.GET_GU_CANCERS);
                chanceLikelyGU = Random.Range(0.0f, 1.0f);
                if(chanceLikelyGU <CoreValues.ValueManager.get_chanceOfTwoCancers)
                {
                    patientConditions.Add (CoreValues.ValueManager.GET_CHEMOTHERAPY_AND_SURGERY);
                    chanceLikelyGU = Random.Range(0.0f, 1.0f);
                    if(chanceLikelyGU <CoreValues.ValueManager.get_chanceOfThreeCancers)
                    {
                        patientConditions.Add (CoreValues.ValueManager.GET_IMMUNOTHERAPY);
                    }
                }
                else
                    patientConditions.Add (CoreValues.ValueManager.GET_PREOPCHEMO);
            }
        }

        // Level 11 lets breast cancer bring preop chemo as well, which the GU branch below then
        // has to take into account.
        if (patientType == 11)
        {
            int alcohol = Random.Range(1, 3);
            if (alcohol == 1)
            {
                needsLifeAdvice = false;
            }
            else
            {
                needsLifeAdvice = true;
                patientConditions.Add(CoreValues.ValueManager.GET_LIFESTYLE_ADVICE);
            }
            float chanceToBeDiabetic = Random.Range(0.0f, 1.0f);
            if (CoreValues.ValueManager.get_chanceOfDiatbetes > chanceToBeDiabetic)
            {
                diabetes = true;
                patientConditions.Add(CoreValues.ValueManager.GET_DIABETES);
                patientConditions.Add(CoreValues.ValueManager.GET_NEEDS_INSULIN_INJECTION);
            }
            else
                diabetes = false;

            float chanceToBeOsteo = Random.Range(0.0f, 1.0f);
            if (CoreValues.ValueManager.get_chanceOfOsteo > chanceToBeOsteo)
            {
                osteo = true;
                patientConditions.Add(CoreValues.ValueManager.GET_OSTEOPOROSIS);
                if (age >= 50)
                {
                    patientConditions.Add(CoreValues.ValueManager.GET_FOLLOW_UP_SCAN);
                }
                if (age >= 75)
                {
                    patientConditions.Add(CoreValues.ValueManager.GET_DRUGS);
                }
            }
            else
                osteo = false;

            float chanceOfBreast;

            int genderint = RandomNumber();
            if (genderint == 1)
            {
                gender = CoreValues.ValueManager.GET_MALEGENDER;
                chanceOfBreast = CoreValues.ValueManager.get_chanceOfBreastMale;
            }
            else
            {
                gender = CoreValues.ValueManager.GET_FEMALEGENDER;
                chanceOfBreast = CoreValues.ValueManager.get_chanceOfBreastFemale;
            }

            float chanceLikelyGU = Random.Range(0.0f,1.0f);
            if(chanceLikelyGU < chanceOfBreast)
            {
                breast = true;
                patientConditions.Add(CoreValues.ValueManager.GET_BREASTCANCER);
                patientConditions.Add (CoreValues.ValueManager.GET_SURGERY_AND_RADIOTHERAPY);

                // A second roll against get_chanceNeedsPreOpChemo happens only for breast-cancer
                // patients. A hit appends preop chemo before the GU rolls run, and that entry is
                // what the Contains check in the GU branch looks for.
                float chanceLikelyBreast = Random.Range(0.0f,1.0f);
                if(chanceLikelyBreast < CoreValues.ValueManager.get_chanceNeedsPreOpChemo)
                {
                    patientConditions.Add(CoreValues.ValueManager.GET_PREOPCHEMO);
                }
            }
            else
                breast= false;


            chanceLikelyGU = Random.Range(0.0f, 1.0f);
            if (chanceLikelyGU < CoreValues.ValueManager.get_chanceOfGuCancers)
            {
                patientConditions.Add(CoreValues.ValueManager.GET_GU_CANCERS);
                chanceLikelyGU = Random.Range(0.0f, 1.0f);
                // When this roll succeeds, chemotherapy-and-surgery is appended even if breast
                // cancer already added preop chemo, so the list can hold both entries, as level 99
                // does.
                if(chanceLikelyGU <CoreValues.ValueManager.get_chanceOfTwoCancers)
                {
                    patientConditions.Add (CoreValues.ValueManager.GET_CHEMOTHERAPY_AND_SURGERY);
                    chanceLikelyGU = Random.Range(0.0f, 1.0f);
                    if(chanceLikelyGU <CoreValues.ValueManager.get_chanceOfThreeCancers)
                    {
                        patientConditions.Add (CoreValues.ValueManager.GET_IMMUNOTHERAPY);
                    }
                }
/*if the patient doesn't already have preopchemo (breast cancer) then add it*/
				else if (!patientConditions.Contains (CoreValues.ValueManager.GET_PREOPCHEMO))
					patientConditions.Add (CoreValues.ValueManager.GET_PREOPCHEMO);
            }
        }

        // Level 12 repeats the rolls of level 11 step for step.
        if (patientType == 12)
        {
            int alcohol = Random.Range(1, 3);
            if (alcohol == 1)
            {
                needsLifeAdvice = false;
            }
            else
            {
                needsLifeAdvice = true;
                patientConditions.Add(CoreValues.ValueManager.GET_LIFESTYLE_ADVICE);
            }
            float chanceToBeDiabetic = Random.Range(0.0f, 1.0f);
            if (CoreValues.ValueManager.get_chanceOfDiatbetes > chanceToBeDiabetic)
            {
                diabetes = true;
                patientConditions.Add(CoreValues.ValueManager.GET_DIABETES);
                patientConditions.Add(CoreValues.ValueManager.GET_NEEDS_INSULIN_INJECTION);
            }
            else
                diabetes = false;

            float chanceToBeOsteo = Random.Range(0.0f, 1.0f);
            if (CoreValues.ValueManager.get_chanceOfOsteo > chanceToBeOsteo)
            {
                osteo = true;
                patientConditions.Add(CoreValues.ValueManager.GET_OSTEOPOROSIS);
                if (age >= 50)
                {
                    patientConditions.Add(CoreValues.ValueManager.GET_FOLLOW_UP_SCAN);
                }
                if (age >= 75)
                {
                    patientConditions.Add(CoreValues.ValueManager.GET_DRUGS);
                }
            }
            else
                osteo = false;

            float chanceOfBreast;

            int genderint = RandomNumber();
            if (genderint == 1)
            {
                gender = CoreValues.ValueManager.GET_MALEGENDER;
                chanceOfBreast = CoreValues.ValueManager.get_chanceOfBreastMale;
            }
            else
            {
                gender = CoreValues.ValueManager.GET_FEMALEGENDER;
                chanceOfBreast = CoreValues.ValueManager.get_chanceOfBreastFemale;
            }

            float chanceLikelyGU = Random.Range(0.0f,1.0f);
            if(chanceLikelyGU < chanceOfBreast)
            {
                breast = true;
                patientConditions.Add(CoreValues.ValueManager.GET_BREASTCANCER);
                patientConditions.Add (CoreValues.ValueManager.GET_SURGERY_AND_RADIOTHERAPY);

                float chanceLikelyBreast = Random.Range(0.0f,1.0f);
                if(chanceLikelyBreast < CoreValues.ValueManager.get_chanceNeedsPreOpChemo)
                {
                    patientConditions.Add(CoreValues.ValueManager.GET_PREOPCHEMO);
                }
            }
            else
                breast= false;


            chanceLikelyGU = Random.Range(0.0f, 1.0f);
            if (chanceLikelyGU < CoreValues.ValueManager.get_chanceOfGuCancers)
            {
                patientConditions.Add(CoreValues.ValueManager.GET_GU_CANCERS);
                chanceLikelyGU = Random.Range(0.0f, 1.0f);
                if(chanceLikelyGU <CoreValues.ValueManager.get_chanceOfTwoCancers)
                {
                    patientConditions.Add (CoreValues.ValueManager.GET_CHEMOTHERAPY_AND_SURGERY);
                    chanceLikelyGU = Random.Range(0.0f, 1.0f);
                    if(chanceLikelyGU <CoreValues.ValueManager.get_chanceOfThreeCancers)
                    {
                        patientConditions.Add (CoreValues.ValueManager.GET_IMMUNOTHERAPY);
                    }
                }
/*if the patient doesn't already have preopchemo (breast cancer) then add it*/
				else if (!patientConditions.Contains (CoreValues.ValueManager.GET_PREOPCHEMO))
					patientConditions.Add (CoreValues.ValueManager.GET_PREOPCHEMO);
            }
        }

        // Level 13 is level 12 plus an HIV roll, which runs last.
        if (patientType == 13)
        {
            int alcohol = Random.Range(1, 3);
            if (alcohol == 1)
            {
                needsLifeAdvice = false;
            }
            else
            {
                needsLifeAdvice = true;
                patientConditions.Add(CoreValues.ValueManager.GET_LIFESTYLE_ADVICE);
            }
            float chanceToBeDiabetic = Random.Range(0.0f, 1.0f);
            if (CoreValues.ValueManager.get_chanceOfDiatbetes > chanceToBeDiabetic)
            {
                diabetes = true;
                patientConditions.Add(CoreValues.ValueManager.GET_DIABETES);
                patientConditions.Add(CoreValues.ValueManager.GET_NEEDS_INSULIN_INJECTION);
            }
            else
                diabetes = false;

            float chanceToBeOsteo = Random.Range(0.0f, 1.0f);
            if (CoreValues.ValueManager.get_chanceOfOsteo > chanceToBeOsteo)
            {
                osteo = true;
                patientConditions.Add(CoreValues.ValueManager.GET_OSTEOPOROSIS);
                if (age >= 50)
                {
                    patientConditions.Add(CoreValues.ValueManager.GET_FOLLOW_UP_SCAN);
                }
                if (age >= 75)
                {
                    patientConditions.Add(CoreValues.ValueManager.GET_DRUGS);
                }
            }
            else
                osteo = false;

            float chanceOfBreast;

            int genderint = RandomNumber();
            if (genderint == 1)
            {
                gender = CoreValues.ValueManager.GET_MALEGENDER;
                chanceOfBreast = CoreValues.ValueManager.get_chanceOfBreastMale;
            }
            else
            {
                gender = CoreValues.ValueManager.GET_FEMALEGENDER;
                chanceOfBreast = CoreValues.ValueManager.get_chanceOfBreastFemale;
            }

            float chanceLikelyGU = Random.Range(0.0f,1.0f);
            if(chanceLikelyGU < chanceOfBreast)
            {
                breast = true;
                patientConditions.Add(CoreValues.ValueManager.GET_BREASTCANCER);
                patientConditions.Add (CoreValues.ValueManager.GET_SURGERY_AND_RADIOTHERAPY);

                float chanceLikelyBreast = Random.Range(0.0f,1.0f);
                if(chanceLikelyBreast < CoreValues.ValueManager.get_chanceNeedsPreOpChemo)
                {
                    patientConditions.Add(CoreValues.ValueManager.GET_PREOPCHEMO);
                }
            }
            else
                breast= false;


            chanceLikelyGU = Random.Range(0.0f, 1.0f);
            if (chanceLikelyGU < CoreValues.ValueManager.get_chanceOfGuCancers)
            {
                patientConditions.Add(CoreValues.ValueManager.GET_GU_CANCERS);
                chanceLikelyGU = Random.Range(0.0f, 1.0f);
                if (chanceLikelyGU < CoreValues.ValueManager.get_chanceOfTwoCancers)
                {
                    patientConditions.Add(CoreValues.ValueManager.GET_CHEMOTHERAPY_AND_SURGERY);
                    chanceLikelyGU = Random.Range(0.0f, 1.0f);
                    if (chanceLikelyGU < CoreValues.ValueManager.get_chanceOfThreeCancers)
                    {
                        patientConditions.Add(CoreValues.ValueManager.GET_IMMUNOTHERAPY);
                    }
                }
/*if the patient doesn't already have preopchemo (breast cancer) then add it*/
				else if (!patientConditions.Contains (CoreValues.ValueManager.GET_PREOPCHEMO))
					patientConditions.Add (CoreValues.ValueManager.GET_PREOPCHEMO);
            }

			// The HIV roll has to stay after every cancer roll, because the cart choice below
			// reads entries that those rolls appended.
			chanceLikelyGU = UnityEngine.Random.Range (0.0f, 1.0f);
				
			// HIV is compared like the cancer chances, with a strict less-than against a roll from
			// 0 to 1.
			if (chanceLikelyGU < CoreValues.ValueManager.get_chanceOfHIV) {
				hiv = true;
				patientConditions.Add (CoreValues.ValueManager.GET_HIV);
				// The special cart is chosen when preop chemo or chemotherapy-and-surgery is
				// already in the list. Any GU hit guarantees the special cart, because that branch
				// always leaves one of the two behind, whereas a patient with only lifestyle
				// advice and diabetes gets the normal cart.
				if(patientConditions.Contains(CoreValues.ValueManager.GET_PREOPCHEMO)||patientConditions.Contains(CoreValues.ValueManager.GET_CHEMOTHERAPY_AND_SURGERY))
					patientConditions.Add(CoreValues.ValueManager.GET_SPECIAL_CART);
				else
					patientConditions.Add (CoreValues.ValueManager.GET_NORMAL_CART);
			}
        }
        // Level 99 appends every condition without rolling, in the same order the rolled levels
        // would produce them, ending with HIV and the special cart. The scan and drugs entries are
        // added whatever age was rolled, and gender is left to the fallback below.
        if (patientType == 99)
        {
            needsLifeAdvice = true;
            patientConditions.Add(CoreValues.ValueManager.GET_LIFESTYLE_ADVICE);
            diabetes = true;
            patientConditions.Add(CoreValues.ValueManager.GET_DIABETES);
            patientConditions.Add(CoreValues.ValueManager.GET_NEEDS_INSULIN_INJECTION);
            osteo = true;
            patientConditions.Add(CoreValues.ValueManager.GET_OSTEOPOROSIS);
            patientConditions.Add(CoreValues.ValueManager.GET_FOLLOW_UP_SCAN);
            patientConditions.Add(CoreValues.ValueManager.GET_DRUGS);
            breast = true;
            patientConditions.Add(CoreValues.ValueManager.GET_BREASTCANCER);
            patientConditions.Add(CoreValues.ValueManager.GET_SURGERY_AND_RADIOTHERAPY);
            patientConditions.Add(CoreValues.ValueManager.GET_PREOPCHEMO);
            patientConditions.Add(CoreValues.ValueManager.GET_GU_CANCERS);

            patientConditions.Add(CoreValues.ValueManager.GET_CHEMOTHERAPY_AND_SURGERY);
            patientConditions.Add(CoreValues.ValueManager.GET_IMMUNOTHERAPY);

            hiv = true;
            patientConditions.Add(CoreValues.ValueManager.GET_HIV);
            patientConditions.Add(CoreValues.ValueManager.GET_SPECIAL_CART);
        }
        // Level 98 forces the osteoporosis branch whenever get_chanceOfOsteo is above 0, by fixing
        // that roll at 0 instead of drawing it.
        if (patientType == 98)
        {
            int alcohol = Random.Range(1, 3);
            if (alcohol == 1)
            {
                needsLifeAdvice = false;
            }
            else
            {
                needsLifeAdvice = true;
                patientConditions.Add(CoreValues.ValueManager.GET_LIFESTYLE_ADVICE);
            }

            float chanceToBeDiabetic = Random.Range(0.0f, 1.0f);
            if (CoreValues.ValueManager.get_chanceOfDiatbetes > chanceToBeDiabetic)
            {
                diabetes = true;
                patientConditions.Add(CoreValues.ValueManager.GET_DIABETES);
                patientConditions.Add(CoreValues.ValueManager.GET_NEEDS_INSULIN_INJECTION);
            }
            else
                diabetes = false;
    
            // With the roll fixed at 0, the strict greater-than test means a configured chance of
            // 0 still gives no osteoporosis, while any positive chance always gives it. Age is not
            // re-rolled here as it is at level 4, so the follow-up scan depends on the first age.
            float chanceToBeOsteo = 0.0f;
            if (CoreValues.ValueManager.get_chanceOfOsteo > chanceToBeOsteo)
            {
                osteo = true;
                patientConditions.Add(CoreValues.ValueManager.GET_OSTEOPOROSIS);
                if (age >= 50)
                {
                    patientConditions.Add(CoreValues.ValueManager.GET_FOLLOW_UP_SCAN);
                }

            }
            else
                osteo = false;
        }
        // Level 97 rolls lifestyle, diabetes, osteoporosis with the scan but no drugs step, and
        // the full GU chain; it has no breast roll and no HIV roll.
        if (patientType == 97)
        {
            int alcohol = Random.Range(1, 3);
            if (alcohol == 1)
            {
                needsLifeAdvice = false;
            }
            else
            {
                needsLifeAdvice = true;
                patientConditions.Add(CoreValues.ValueManager.GET_LIFESTYLE_ADVICE);
            }
            float chanceToBeDiabetic = Random.Range(0.0f, 1.0f);
            if (CoreValues.ValueManager.get_chanceOfDiatbetes > chanceToBeDiabetic)
            {
                diabetes = true;
                patientConditions.Add(CoreValues.ValueManager.GET_DIABETES);
                patientConditions.Add(CoreValues.ValueManager.GET_NEEDS_INSULIN_INJECTION);
            }
            else
                diabetes = false;

            float chanceToBeOsteo = Random.Range(0.0f, 1.0f);
            if (CoreValues.ValueManager.get_chanceOfOsteo > chanceToBeOsteo)
            {
                osteo = true;
                patientConditions.Add(CoreValues.ValueManager.GET_OSTEOPOROSIS);
                if (age >= 50)
                {
                    patientConditions.Add(CoreValues.ValueManager.GET_FOLLOW_UP_SCAN);
                }

            }
            else
                osteo = false;

            float chanceLikelyGU = Random.Range(0.0f, 1.0f);
            if (chanceLikelyGU < CoreValues.ValueManager.get_chanceOfGuCancers)
            {
                patientConditions.Add(CoreValues.ValueManager.GET_GU_CANCERS);
                chanceLikelyGU = Random.Range(0.0f, 1.0f);
                if (chanceLikelyGU < CoreValues.ValueManager.get_chanceOfTwoCancers)
                {
                    patientConditions.Add(CoreValues.ValueManager.GET_CHEMOTHERAPY_AND_SURGERY);
                    chanceLikelyGU = Random.Range(0.0f, 1.0f);
                    if (chanceLikelyGU < CoreValues.ValueManager.get_chanceOfThreeCancers)
                    {
                        patientConditions.Add(CoreValues.ValueManager.GET_IMMUNOTHERAPY);
                    }
                }
/*if the patient doesn't already have preopchemo (breast cancer) then add it*/
				else if (!patientConditions.Contains (CoreValues.ValueManager.GET_PREOPCHEMO))
					patientConditions.Add (CoreValues.ValueManager.GET_PREOPCHEMO);
            }
        }
        // Level 96 forces diabetes when its chance is above 0 and makes the patient a woman with
        // breast cancer, while the other rolls stay random.
        if (patientType == 96)
        {
            int alcohol = Random.Range(1, 3);
            if (alcohol == 1)
            {
                needsLifeAdvice = false;
            }
            else
            {
                needsLifeAdvice = true;
                patientConditions.Add(CoreValues.ValueManager.GET_LIFESTYLE_ADVICE);
            }
            // This applies the same fixed-roll pattern as level 98's osteoporosis roll, here to
            // diabetes: the patient is diabetic exactly when get_chanceOfDiatbetes is positive.
            float chanceToBeDiabetic = 0;
            if (CoreValues.ValueManager.get_chanceOfDiatbetes > chanceToBeDiabetic)
            {
                diabetes = true;
                patientConditions.Add(CoreValues.ValueManager.GET_DIABETES);
                patientConditions.Add(CoreValues.ValueManager.GET_NEEDS_INSULIN_INJECTION);
            }
            else
                diabetes = false;

            float chanceToBeOsteo = Random.Range(0.0f, 1.0f);
            if (CoreValues.ValueManager.get_chanceOfOsteo > chanceToBeOsteo)
            {
                osteo = true;
                patientConditions.Add(CoreValues.ValueManager.GET_OSTEOPOROSIS);
                if (age >= 50)
                {
                    patientConditions.Add(CoreValues.ValueManager.GET_FOLLOW_UP_SCAN);
                }

            }
            else
                osteo = false;

            float chanceLikelyGU = Random.Range(0.0f, 1.0f);
            if (chanceLikelyGU < CoreValues.ValueManager.get_chanceOfGuCancers)
            {
                patientConditions.Add(CoreValues.ValueManager.GET_GU_CANCERS);
                chanceLikelyGU = Random.Range(0.0f, 1.0f);
                if (chanceLikelyGU < CoreValues.ValueManager.get_chanceOfTwoCancers)
                {
                    patientConditions.Add(CoreValues.ValueManager.GET_CHEMOTHERAPY_AND_SURGERY);
                    chanceLikelyGU = Random.Range(0.0f, 1.0f);
                    if (chanceLikelyGU < CoreValues.ValueManager.get_chanceOfThreeCancers)
                    {
                        patientConditions.Add(CoreValues.ValueManager.GET_IMMUNOTHERAPY);
                    }
                }
/*if the patient doesn't already have preopchemo (breast cancer) then add it*/
				else if (!patientConditions.Contains (CoreValues.ValueManager.GET_PREOPCHEMO))
					patientConditions.Add (CoreValues.ValueManager.GET_PREOPCHEMO);
            }

            // Gender is set to female directly rather than through RandomNumber, so the fallback
            // below leaves it alone. At this level the breast entries come after the GU entries,
            // unlike levels 10 to 13, so they sit at the end of the list.
            gender = CoreValues.ValueManager.GET_FEMALEGENDER;
            float chanceLikelyGU2 = 1;
            // chanceLikelyGU2 is fixed at 1, so this test always passes and breast always ends
            // true.
            if(chanceLikelyGU2 >0)
            {
                breast = true;
                patientConditions.Add(CoreValues.ValueManager.GET_BREASTCANCER);
                patientConditions.Add (CoreValues.ValueManager.GET_SURGERY_AND_RADIOTHERAPY);
            }
            else
                breast= false;
        }
        // RandomNumber is called whether or not gender is still unset, so every numbered build
        // draws this coin and overwrites the random field.
        int currentGender = RandomNumber();
        // Only levels 9 to 13 and 96 set gender earlier. For every other value, including 0 to 8,
        // 97 to 99 and any unrecognised type, gender is picked here, with 1 meaning male.
        if (gender == " ")
        {
            if (currentGender == 1)
            {
                gender = CoreValues.ValueManager.GET_MALEGENDER;
            }
            else
            {
                gender = CoreValues.ValueManager.GET_FEMALEGENDER;
            }
        }

/*Add 3 chat words for this patient, randomly picked from the chat words array of all chat words*/
		patientChatWords.Add(CoreValues.ValueManager.chatTypes[Random.Range(0,CoreValues.ValueManager.chatTypes.Length)]);
		// Each pick draws an index from 0 to chatTypes.Length minus one using the integer
		// Random.Range. If chatTypes is empty, Random.Range(0, 0) returns 0 and the indexing
		// throws IndexOutOfRangeException.
		patientChatWords.Add(CoreValues.ValueManager.chatTypes[Random.Range(0,CoreValues.ValueManager.chatTypes.Length)]);
		patientChatWords.Add(CoreValues.ValueManager.chatTypes[Random.Range(0,CoreValues.ValueManager.chatTypes.Length)]);
    }
    /// <summary>
    /// Returns 0 or 1 with equal odds, because the integer Random.Range excludes 2. The value is
    /// stored in the random field before it is returned, so each call replaces whatever that field
    /// held.
    /// </summary>
    int RandomNumber()
    {
        random = Mathf.Abs(Random.Range(0, 2));
        return random;
    }

}
