/*
 * Builds the diagnosis guide panel and the small scene that shows it on its own. Guide makes a
 * panel, attaches the info component and fills its fields with new children: three tab buttons
 * sharing one Text and one Animator, per-disease annotations, a graph, three pairs of FSC examples
 * and seven sets of advice diagrams. It then adds eight list slots tied to one disease controller
 * and one scrollbar. The helpers TabButton, Alert, Annotations, Diagrams and Example each make one
 * kind of child and return what Guide stores. Clicks go through ButtonClick listeners, and each
 * button's otherButtons array is filled only after all of its siblings exist.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>Slots in the guide's disease list.</summary>
        const int GuideSlots = 8;

        /// <summary>
        /// Unlike the treatment room, which hides its guide after building it, this scene leaves
        /// the guide active, next to its audio objects and a "back to mail" object.
        /// </summary>
        static void DiagnoseScene()
        {
            AddAudio(false);
            Guide(false);
            Make("back to mail").AddComponent<GoToEmails>();
        }

        // A tab or list button: highlighted when chosen, with its label as a child Text.
        static NewHighlightDiagButton TabButton(string name, GameObject parent, out Text label)
        {
            GameObject button = Make(name, parent);
            button.AddComponent<Image>();
            button.AddComponent<Button>();
            button.AddComponent<AudioSource>();
            NewHighlightDiagButton highlight = button.AddComponent<NewHighlightDiagButton>();
            // Both sprite fields get blank sprites, so neither is left null.
            highlight.selectedImage = new Sprite();
            highlight.buttonImage = new Sprite();
            label = Label(name + " name", button);
            return highlight;
        }

        /// <summary>
        /// The flash gets a single alert: a child named after go plus " new", created inactive.
        /// </summary>
        static NewControlAlertFlash Alert(GameObject go)
        {
            NewControlAlertFlash flash = go.AddComponent<NewControlAlertFlash>();
            flash.alerts = new[] { Make(go.name + " new", go) };
            flash.alerts[0].SetActive(false);
            return flash;
        }

        /// <summary>
        /// Each call returns a new array of three new controllers, so the seven advice-diagram
        /// fields in Guide share no instance.
        /// </summary>
        static RuntimeAnimatorController[] Diagrams()
        {
            return new[] { new RuntimeAnimatorController(), new RuntimeAnimatorController(), new RuntimeAnimatorController() };
        }

        /// <summary>
        /// Returns a one-element array holding a note object whose TextMesh child shows the name
        /// itself. For example, "glucose peak" gives "glucose peak note" with the text "glucose
        /// peak".
        /// </summary>
        static GameObject[] Annotations(string name, GameObject parent)
        {
            GameObject annotation = Make(name + " note", parent);
            Mesh(name + " note text", annotation).text = name;
            return new[] { annotation };
        }

        // The new diagnosis guide: the disease list, the background, diagnosis and treatment tabs
        // with their text box and diagram, the example graph and the FSC examples.
        static GameObject Guide(bool treatmentRoom)
        {
            GameObject panel = Make("guide");
            NewShowDiseaseInfo info = panel.AddComponent<NewShowDiseaseInfo>();
            GameObject textBox = Make("guide text", panel);
            Text text = textBox.AddComponent<Text>();
            // The text box's RectTransform goes to the info component together with two presets:
            // small (posY 100, height 200) and large (posY 0, height 400).
            info.diseaseText = textBox.GetComponent<RectTransform>();
            info.smallTextBoxPosY = 100;
            info.smallTextBoxHeight = 200;
            info.largeTextBoxPosY = 0;
            info.largeTextBoxHeight = 400;
            Animator diagram = Make("guide diagram", panel).AddComponent<Animator>();

            // The tabs by index are 0 background, 1 diagnosis and 2 treatment. tabNames and
            // helpNames pair up by the same index, so tab 1 holds "diagnosis" and "scanning".
            NewCaptureDiseaseText[] tabs = new NewCaptureDiseaseText[3];
            string[] tabNames = { "background", "diagnosis", "treatment" };
            string[] helpNames = { "how to play", "scanning", "console" };
            GameObject[] tabObjects = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                Text label;
                tabObjects[i] = TabButton(tabNames[i], panel, out label).gameObject;
                label.text = tabNames[i];
                Alert(tabObjects[i]);
                tabs[i] = tabObjects[i].AddComponent<NewCaptureDiseaseText>();
                tabs[i].diseaseText = text;
                tabs[i].diagramAnimator = diagram;
                tabs[i].diseaseButtonText = tabNames[i];
                tabs[i].helpButtonText = helpNames[i];
                // These locals are declared inside the loop, so each lambda captures its own
                // highlight and tab. A click runs the highlight first and then the tab's
                // ShowDiseaseInfo.
                NewHighlightDiagButton highlight = tabObjects[i].GetComponent<NewHighlightDiagButton>();
                NewCaptureDiseaseText tab = tabs[i];
                tabObjects[i].AddComponent<ButtonClick>().listeners = () => { highlight.OnClick(); tab.ShowDiseaseInfo(); };
            }
            // This is a second pass because each tab names both siblings, and those exist only
            // after the first loop. For i = 0 the tab gets tabs 1 and 2; for i = 2 it gets tabs 0
            // and 1.
            for (int i = 0; i < 3; i++)
                tabObjects[i].GetComponent<NewHighlightDiagButton>().otherButtons = new[] { tabObjects[(i + 1) % 3], tabObjects[(i + 2) % 3] };
            info.background = tabs[0];
            info.diagnosis = tabs[1];
            info.treatment = tabs[2];

            info.diabetesAnnotations = Annotations("glucose peak", panel);
            info.osteoAnnotations = Annotations("low density", panel);
            info.breastAnnotations = Annotations("breast peaks", panel);
            info.GUCancerAnnotations = Annotations("tumour square", panel);
            info.HIVAnnotations = Annotations("hiv shape", panel);
            info.graph = Make("guide graph", panel);
            info.graphPoints = Make("guide graph points", info.graph).AddComponent<WMG_Series>();
            info.fSC = Make("guide fsc", panel);
            // Example results alternate by index parity: examples 1 and 3 (i = 0 and 2) show
            // "tumour", and example 2 shows "clear". All three HIV examples show "target shape",
            // and all six sit under the one fsc object.
            info.FSCExamples = new FSCdiagGuideExample[3];
            info.FSCHIVExamples = new FSCDiagGuideExHIV[3];
            for (int i = 0; i < 3; i++)
            {
                info.FSCExamples[i] = Example<FSCdiagGuideExample>("fsc example" + (i + 1), info.fSC, i % 2 == 0 ? "tumour" : "clear");
                info.FSCHIVExamples[i] = Example<FSCDiagGuideExHIV>("hiv example" + (i + 1), info.fSC, "target shape");
            }
            info.patientChatTable = Make("chat table", panel);
            info.LifestyleAdviceDiagrams = Diagrams();
            info.OsteoAdviceDiagrams = Diagrams();
            info.BreastAdviceDiagrams = Diagrams();
            info.GuCancersAdviceDiagrams = Diagrams();
            info.HIVAdviceDiagrams = Diagrams();
            info.DiabetesAdviceDiagrams = Diagrams();
            info.GeneralHelpDiagrams = Diagrams();

            NewDiseaseController controller = panel.AddComponent<NewDiseaseController>();
            controller.treatmentRoom = treatmentRoom;
            Scrollbar scrollbar = Make("guide scrollbar", panel).AddComponent<Scrollbar>();
            List<GameObject> slotButtons = new List<GameObject>();
            // Eight slots, entry0 to entry7, are each an alerted tab button. Each show component
            // gets its own index, the shared controller and the shared scrollbar. A click runs
            // show.OnClick before the highlight, the reverse of the tabs' order.
            for (int i = 0; i < GuideSlots; i++)
            {
                Text label;
                GameObject slot = TabButton("entry" + i, panel, out label).gameObject;
                Alert(slot);
                NewShowDiseaseOnScreen show = slot.AddComponent<NewShowDiseaseOnScreen>();
                show.diseaseIndex = i;
                show.diseases = controller;
                show.scrollbar = scrollbar;
                NewHighlightDiagButton slotHighlight = slot.GetComponent<NewHighlightDiagButton>();
                slot.AddComponent<ButtonClick>().listeners = () => { show.OnClick(); slotHighlight.OnClick(); };
                // The lock icon is a child of the slot, but it is handed to a component on the
                // slot's label.
                GameObject lockIcon = Make("entry" + i + " lock", slot);
                label.gameObject.AddComponent<NewShowHideLockButton>().lockButton = lockIcon;
                // Only slot 0 is labelled "help" and gets an Animator with ActivateAnim. Slots 1
                // to 7 get no text here and get NewReceiveAlertAnimOption instead.
                if (i == 0)
                {
                    label.text = "help";
                    label.gameObject.AddComponent<Animator>();
                    label.gameObject.AddComponent<ActivateAnim>();
                }
                else label.gameObject.AddComponent<NewReceiveAlertAnimOption>();
                // Labels are added in slot order, so index i of displayObjects is the label of
                // entry i.
                controller.displayObjects.Add(label.gameObject);
                slotButtons.Add(slot);
            }
            // As with the tabs, this runs after every slot exists. Each slot gets the other seven,
            // in list order.
            foreach (GameObject slot in slotButtons)
                slot.GetComponent<NewHighlightDiagButton>().otherButtons = slotButtons.FindAll(s => s != slot).ToArray();
            // GetRange(1, 3) gives the controller only entry1 to entry3. The help slot entry0 and
            // slots entry4 to entry7 are not in this list.
            controller.buttons = slotButtons.GetRange(1, 3);
            return panel;
        }

        // An FSC example: its steps show one by one once it begins.
        static T Example<T>(string name, GameObject parent, string result) where T : ExampleSequence
        {
            // Each example has a single step: an inactive child whose TextMesh shows the result,
            // revealed with a 0.5 second step delay.
            GameObject go = Make(name, parent);
            T example = go.AddComponent<T>();
            GameObject step = Make(name + " result", go);
            Mesh(name + " result text", step).text = result;
            step.SetActive(false);
            example.steps = new[] { step };
            example.stepDelay = 0.5f;
            return example;
        }
    }
}
