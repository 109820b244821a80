/*
 * Builds the mail scene: audio with a music source, an email preview panel, an inbox of five email
 * slots with paging controls, a reply console with a send button, and buttons toward the treatment
 * room and the guide. The preview and the inbox component are made first because every slot links
 * back to both. All slots also share one scrollbar and one list of from/subject Texts that grows
 * as each slot is made. The treatment-room button reaches the guide panel only through the loading
 * screen, whose canvas starts hidden.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        // The inbox: five slots, the preview, the reply line, send, next and back, and the buttons
        // to the guide and to the treatment room behind the loading screen.
        static void MailScene()
        {
            // Passing true makes AddAudio also add the "audio"-tagged music object with
            // DontDestroyOnLoad, which the other scenes' AddAudio(false) calls leave out.
            AddAudio(true);
            GameObject preview = Make("preview");
            preview.AddComponent<NewInsertNewLine>();
            NewEmailPreview emailPreview = preview.AddComponent<NewEmailPreview>();
            emailPreview.body = Label("body", preview);
            emailPreview.priorityMessage = Label("reply hint", preview);
            emailPreview.emailFrom = Label("email from", preview);
            emailPreview.consoleFrom = Label("connected to", preview);
            emailPreview.errorMessage = Label("preview error", preview);
            emailPreview.profilePic = Make("profile picture", preview).AddComponent<Image>();
            // Nine separate blank sprite instances fill profilePics, a count set independently of
            // the five inbox slots.
            emailPreview.profilePics = new Sprite[9];
            for (int i = 0; i < 9; i++) emailPreview.profilePics[i] = new Sprite();

            GameObject inbox = Make("inbox");
            NewAssignEmailsToSlots slots = inbox.AddComponent<NewAssignEmailsToSlots>();
            // The page size of 5 and the five email boxes made below are set separately, to the
            // same number.
            slots.emailsPerPage = 5;
            slots.saving = Label("saving", inbox);
            slots.currentPageNumber = Label("page", inbox);
            slots.totalPageNumber = Label("pages", inbox);
            slots.welcomeMsg = Label("welcome", inbox);
            // Next and back are root objects, not children of the inbox. Each has a Text and a
            // paging component that links back to slots. Only next gets the colour lerp: white to
            // yellow, a 0.5 delay and nextBox set.
            slots.next = Make("next");
            slots.next.AddComponent<Text>().text = "next";
            NewColourLerp flash = slots.next.AddComponent<NewColourLerp>();
            flash.to = Color.yellow;
            flash.from = Color.white;
            flash.delay = 0.5f;
            flash.nextBox = true;
            slots.next.AddComponent<NewNextEmailPage>().assignEmails = slots;
            slots.nextArrow = Make("next arrow");
            slots.back = Make("back");
            slots.back.AddComponent<Text>().text = "back";
            slots.back.AddComponent<NewPrevEmailPage>().assignEmails = slots;
            slots.backArrow = Make("back arrow");

            Scrollbar scrollbar = Make("scrollbar", preview).AddComponent<Scrollbar>();
            // This one list is shared by every slot and gets two entries per slot, from and then
            // subject. After the loop it holds ten Texts in slot order: email1 from, email1
            // subject, email2 from, and so on.
            List<Text> blocks = new List<Text>();
            slots.emailBoxes = new GameObject[5];
            for (int i = 0; i < 5; i++)
            {
                GameObject slot = Make("email" + (i + 1), inbox);
                slot.AddComponent<AudioSource>();
                slot.AddComponent<Animator>();
                slot.AddComponent<Image>();
                slot.AddComponent<NewEmailAnimControl>();
                NewShowEmailsOnScreen show = slot.AddComponent<NewShowEmailsOnScreen>();
                show.from = Label("email" + (i + 1) + " from", slot);
                show.subject = Label("email" + (i + 1) + " subject", slot);
                show.emailPreview = emailPreview;
                show.emailBlocks = blocks;
                show.scrollbar = scrollbar;
                show.assignEmails = slots;
                // The sender child carries an Image and a DisplaySenderButton with a priority
                // sprite, a normal sprite and its own priority-image child.
                GameObject sender = Make("email" + (i + 1) + " sender", slot);
                sender.AddComponent<Image>();
                show.displayButtons = sender.AddComponent<DisplaySenderButton>();
                show.displayButtons.priority = new Sprite();
                show.displayButtons.normal = new Sprite();
                show.displayButtons.priorityImage = Make("email" + (i + 1) + " priority", sender);
                blocks.Add(show.from);
                blocks.Add(show.subject);
                slots.emailBoxes[i] = slot;
            }

            // The reply console's input is flagged inEmail, and the send button links to that same
            // input. The error label and chat label are root objects, and errors use a delay of 2.
            GameObject console = Make("reply line");
            console.AddComponent<Text>();
            console.AddComponent<AudioSource>();
            NewAllowPlayerInput input = console.AddComponent<NewAllowPlayerInput>();
            input.inEmail = true;
            NewEmailConsole replies = console.AddComponent<NewEmailConsole>();
            replies.errorMessageDisplay = Label("reply error");
            replies.previewEmail = emailPreview;
            replies.errorDelay = 2;
            replies.chatArea = Label("chat");
            Make("send").AddComponent<NewSendButton>().playerInput = input;

            // This guide panel carries only a NewShowDiseaseInfo with no fields set, unlike the
            // full panel that Guide builds. The loading screen holds it as diagnosisGuide.
            GameObject guidePanel = Make("guide panel");
            guidePanel.AddComponent<NewShowDiseaseInfo>();
            GameObject loading = Make("loading screen");
            LoadingScreen loadingScreen = loading.AddComponent<LoadingScreen>();
            loadingScreen.canvas = Make("loading canvas", loading);
            Label("loading text", loadingScreen.canvas);
            // The canvas with its loading text starts hidden. The screen reads
            // TextFiles/Loading.txt and uses a load delay of 2.
            loadingScreen.canvas.SetActive(false);
            loadingScreen.diagnosisGuide = guidePanel;
            loadingScreen.loadingTextAsset = TextFile("Loading");
            loadingScreen.loadDelay = 2;

            GameObject toRoom = Make("treatment room");
            toRoom.AddComponent<AudioSource>();
            toRoom.AddComponent<NewGoToTreatmentRoom>().loadingScreen = loadingScreen;
            GameObject toGuide = Make("diagnosis guide");
            toGuide.AddComponent<AudioSource>();
            toGuide.AddComponent<NewGoToDiagGuide>().onEmailScreen = true;
            toGuide.AddComponent<Animator>();
            toGuide.AddComponent<NewDiagTextFlash>();
        }
    }
}
