/*
 * The diagnosis guide is checked from the mail scene: which entries are listed or locked, the
 * text, graph points and notes each entry shows, and which entry it opens on for a level. A
 * ShowDiseaseInfo page that no scene builds is wired up by hand. The diagnosis and treatment tabs
 * are also checked.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class GuideTests : Play
    {
        /// <summary>
        /// The series' point list is read again on each use, so it reflects whichever entry was
        /// clicked last.
        /// </summary>
        static List<Vector2> GraphPoints
        {
            get { return Get<WMG_Series>("guide graph points").pointValues; }
        }

        [Fact]
        public void TheGuideListsTheLevelsDiseasesLocksTheRestAndShowsEachOnesTextAndExample()
        {
            Enter("MailScene", 18);
            Do("click diagnosis guide");
            Assert.Equal("DiagnoseScene", Application.loadedLevelName);
            // At level 18, seven entries are named in this order and the eighth slot reads
            // "Locked", with a lock only on entry7.
            string[] slots = { "help", "lifestyle advice", "diabetes", "osteoporosis", "patient chat", "gu cancers", "breast cancer", "Locked" };
            for (int i = 0; i < slots.Length; i++) Assert.Equal(slots[i], Shown("entry" + i + " name"));
            Assert.NotNull(GameObject.Find("entry7 lock"));
            Assert.Null(GameObject.Find("entry6 lock"));
            // Before any click the guide shows the how-to-play page.
            Assert.StartsWith("Read your mail", Shown("guide text"));
            Assert.Equal("how to play", Shown("background name"));

            Do("click entry6");
            Assert.Equal("A cancer of breast tissue. Men can have it too.", Shown("guide text"));
            Assert.Equal("background", Shown("background name"));
            Assert.Equal(CoreValues.ValueManager.Get_diagGuideBreastPoints, GraphPoints);
            Do("click entry3");
            Assert.Equal(CoreValues.ValueManager.Get_diagGuideOsteoPoints, GraphPoints);
            Assert.NotNull(GameObject.Find("low density note"));
            Assert.Null(GameObject.Find("breast peaks note"));

            Do("click entry5");
            // The gu cancers entry hides the graph and shows the FSC example instead.
            Assert.Null(GameObject.Find("guide graph"));
            Assert.Equal("tumour", Shown("fsc example1 result text"));
            // Clicking a locked entry changes no text at all.
            Assert.Empty(Do("click entry7"));

            Do("click back to mail");
            Assert.Equal("MailScene", Application.loadedLevelName);
        }

        [Fact]
        public void TheGuideOpensOnTheDiseaseNewToTheLevel()
        {
            // At level 2 the guide opens on diabetes, the disease new that day, and highlights its
            // entry.
            Enter("DiagnoseScene", 2);
            Assert.Equal("Diabetes means too much sugar in the blood.", Shown("guide text"));
            Assert.Equal(CoreValues.ValueManager.Get_diagGuideDiabetesPoints, GraphPoints);
            Assert.True(Get<NewHighlightDiagButton>("entry2").IsHighlighted());
        }

        [Fact]
        public void TheOldGuidesGuCancerExampleOpensAndClosesOutsideTheRoom()
        {
            // No scene builds the old guide's page, so it is wired here, one object a part.
            GameObject page = new GameObject("old guide");
            // The page stays inactive until every part is set, so its components do not start with
            // empty fields.
            page.SetActive(false);
            page.AddComponent<InsertLineBreak>();
            ShowDiseaseInfo info = page.AddComponent<ShowDiseaseInfo>();
            // Each public GameObject field of ShowDiseaseInfo gets a new object named after the
            // field, holding a TextMesh.
            foreach (FieldInfo part in typeof(ShowDiseaseInfo).GetFields())
                if (part.FieldType == typeof(GameObject)) part.SetValue(info, new GameObject(part.Name).AddComponent<TextMesh>().gameObject);
            // Objects named "Vector gu1" to "Vector gu3" are created so they can be found by name.
            for (int i = 1; i <= 3; i++) new GameObject("Vector gu" + i);
            page.SetActive(true);

            // A Disease row holds name, text and scan type separated by '|'. The FSC type shows
            // the squares and the patient picture and hides the general tips; the glucose row
            // hides both again.
            info.ShowDiseaseOnScreen(new Disease("gu cancers|Tumours of the kidney and bladder.|FSC"));
            Assert.True(info.FSCSquares.activeSelf && info.patientPic.activeSelf);
            Assert.False(info.generalTips.activeSelf);
            info.ShowDiseaseOnScreen(new Disease("diabetes|Too much sugar.|Glucose"));
            Assert.False(info.FSCSquares.activeSelf || info.patientPic.activeSelf);
        }

        [Fact]
        public void ATabShowsItsTextAndAnEmptyTabStaysLocked()
        {
            Enter("DiagnoseScene", 8);
            Do("click entry3", "click diagnosis");
            // On the diagnosis tab, osteoporosis shows its diagnosis text followed by its
            // treatment text. The treatment tab then shows only the treatment part.
            Assert.Equal("Pick osteoporosis when the first and last bars are low.\n\nOn the bone scan the first and last bars are lower in osteoporosis."
                + "\n\nfollow up scan: for patients aged 50 or over.\n\ndrugs: also for patients aged 75 or over.\n\n", Shown("guide text"));
            Do("click treatment");
            Assert.Equal("follow up scan: for patients aged 50 or over.\n\ndrugs: also for patients aged 75 or over.\n\n", Shown("guide text"));

            Do("click entry1");
            Assert.Equal("Some patients drink or smoke too much.", Shown("guide text"));
            // Lifestyle advice has no treatment text, so its treatment tab leaves the text as it
            // was.
            Do("click treatment");
            Assert.Equal("Some patients drink or smoke too much.", Shown("guide text"));
            Do("click diagnosis");
            Assert.Equal("The patient history shows heavy drinking or smoking. Then pick lifestyle advice. \n\n \n\n", Shown("guide text"));
        }
    }
}
