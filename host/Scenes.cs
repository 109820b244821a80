/*
 * Registers the scene builders with Engine under the names the game loads, and holds the helpers
 * that the partial class shares across files. Make creates a named, optionally parented object.
 * Mesh, Label, Typed and Written add components on top of it, each building on the previous one,
 * and TextFile reads a text file beside the running program. The Player Stats prefab is built on
 * first access and cached in a static field, so the login and the load action share one object.
 * The main menu, login, ending and demo-end scenes are built here, and AddAudio supplies the audio
 * objects that several builders start with.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// Builds each scene the game loads by name, as its scene file would: the objects the scripts
    /// find by name or tag, their components, and the fields the inspector would fill.
    /// </summary>
    public static partial class Scenes
    {
        /// <summary>The treatment room's laser, which the scan action moves.</summary>
        public const string Laser = "laser";

        /// <summary>Seconds between typed letters.</summary>
        const float LetterPause = 0.01f;

        static GameObject playerStatsPrefab;

        /// <summary>
        /// Session calls this before loading the main menu. Each string is the name that a load
        /// asks for, paired with the method that builds that scene.
        /// </summary>
        public static void Register()
        {
            Engine.AddScene("Main Menu", MainMenu);
            Engine.AddScene("TreatmentRoomIntro", Login);
            Engine.AddScene("MailScene", MailScene);
            Engine.AddScene("DiagnoseScene", DiagnoseScene);
            Engine.AddScene("treatmentRoomNew copy", TreatmentRoom);
            Engine.AddScene("ending", Ending);
            Engine.AddScene("DemoEnd", DemoEnd);
        }

        /// <summary>The "Player Stats" prefab that the login instantiates.</summary>
        public static GameObject PlayerStatsPrefab
        {
            get
            {
                // The prefab is built lazily. The first read makes it and adds PlayerStats with
                // level 0, endDemoLevel 1000 and no level select. Later reads return the same
                // cached object.
                if (playerStatsPrefab == null)
                {
                    playerStatsPrefab = Engine.Prefab("Player Stats");
                    PlayerStats stats = playerStatsPrefab.AddComponent<PlayerStats>();
                    stats.level = 0;
                    stats.endDemoLevel = 1000;
                    stats.levelSelect = false;
                }
                return playerStatsPrefab;
            }
        }

        static GameObject Make(string name, GameObject parent = null)
        {
            GameObject go = new GameObject(name);
            // With no parent, the object stays at the root.
            if (parent != null) go.transform.parent = parent.transform;
            return go;
        }

        static TextMesh Mesh(string name, GameObject parent = null)
        {
            return Make(name, parent).AddComponent<TextMesh>();
        }

        static Text Label(string name, GameObject parent = null)
        {
            return Make(name, parent).AddComponent<Text>();
        }

        // A TextMesh typed out letter by letter.
        static AutoType Typed(string name, GameObject parent = null)
        {
            // Typed is Mesh plus AutoType with a 0.01 s letter pause.
            AutoType type = Mesh(name, parent).gameObject.AddComponent<AutoType>();
            type.letterPause = LetterPause;
            return type;
        }

        // A TextMesh written through TreatmentRoomText, typed, with line breaks every cutOff letters.
        static TreatmentRoomText Written(string name, int cutOff, GameObject parent = null)
        {
            // Written stacks InsertLineBreak and TreatmentRoomText on a Typed object, so all four
            // components end up on one object.
            GameObject go = Typed(name, parent).gameObject;
            go.AddComponent<InsertLineBreak>().cutOff = cutOff;
            return go.AddComponent<TreatmentRoomText>();
        }

        // A text file of src/TextFiles, as the inspector hands it to a script.
        static TextAsset TextFile(string file)
        {
            return new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "TextFiles", file + ".txt")));
        }

        static void MainMenu()
        {
            GameObject camera = Make("Main Camera");
            // The "MainCamera" tag is what Camera.main looks up.
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            camera.AddComponent<IntroScreenCameraMovement>();
            Mesh("menu").text = "Press any key";
        }

        // The login: a name, the security question, then the title fades into the mail scene.
        static void Login()
        {
            GameObject music = Make("Start Music");
            music.AddComponent<AudioSource>();
            music.AddComponent<StartMusic>();
            IntroSceneText intro = Make("intro").AddComponent<IntroSceneText>();
            intro.prefab = PlayerStatsPrefab;
            intro.startMusic = music;
            intro.delay = intro.delay3 = intro.delay4 = 1;
            // Long enough for "Login Accepted..." to be typed out before the next message.
            intro.delay2 = 4;
            // The three titles get writing with 50-letter lines plus a fade-out. The security
            // question gets the same writing without the fade.
            foreach (string title in new[] { "welcome text", "SORS", "SORS tag" })
                Written(title, 50).gameObject.AddComponent<TextFadeOut>();
            Written("security question", 50);
            Mesh("error");
            GameObject input = Make("player input");
            input.AddComponent<Text>();
            // The input object is flagged intro, which distinguishes it from the mail and
            // treatment-room inputs.
            input.AddComponent<NewAllowPlayerInput>().intro = true;
        }

        static void Ending()
        {
            AddAudio(false);
            GameObject text = Make("ending text");
            Text ui = text.AddComponent<Text>();
            EndingText movement = text.AddComponent<EndingText>();
            movement.speed = 20;
            movement.endPos = 400;
            GameObject logo = Make("end logo");
            logo.AddComponent<SpriteRenderer>();
            GameObject ending = Make("ending");
            ending.AddComponent<Animator>();
            ending.AddComponent<SpriteRenderer>();
            NewEndingController controller = ending.AddComponent<NewEndingController>();
            controller.endingPics = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
            controller.endingText = TextFile("Endings");
            controller.endCredits = TextFile("Credits");
            controller.endingTextUI = ui;
            controller.endingTextMovement = movement;
            controller.creditsFont = new Font();
            controller.creditsTextSpeed = 30;
            // Find looks up the PlaylistController that AddAudio made at the top of this method.
            // AddAudio must therefore run first, or Find returns null and GetComponent fails.
            controller.endingSongs = GameObject.Find("PlaylistController").GetComponent<PlaylistController>();
            controller.endLogoPic = logo;
            // All six blackout delays are 5 seconds.
            controller.kingFriendBlackOutDelay = controller.kingBlackOutDelay = controller.hackerBlackOutDelay = 5;
            controller.teoBlackOutDelay = controller.firedBlackOutDelay = controller.firedFriendBlackOutDelay = 5;
            controller.TeoCreditsFadeMusicDelay = 1;
            controller.creditsDelay = 5;
            controller.finalEndLogoDelay = 2;
        }

        static void DemoEnd()
        {
            // The global:: prefix is needed because inside Scenes the name DemoEnd refers to this
            // method, not to the component type.
            Typed("demo end").gameObject.AddComponent<global::DemoEnd>();
        }

        // The "Audio Controller" with its effect sources, and the music "PlaylistController".
        static AudioController AddAudio(bool mailScene)
        {
            // Each call makes a new PlaylistController and a new Audio Controller. The audio
            // controller gets one source of its own, a starting volume of 0.8 and a MasterAudio on
            // the same object.
            GameObject playlist = Make("PlaylistController");
            playlist.AddComponent<AudioSource>();
            playlist.AddComponent<PlaylistController>();
            GameObject audio = Make("Audio Controller");
            AudioController controller = audio.AddComponent<AudioController>();
            controller.audioSources = new[] { audio.AddComponent<AudioSource>() };
            controller.startingVolume = 0.8f;
            controller.masterAudio = audio.AddComponent<MasterAudio>();
            // Only the mail scene adds the music object.
            if (mailScene)
            {
                GameObject music = Make("music");
                music.tag = "audio";
                music.AddComponent<AudioSource>();
                music.AddComponent<global::DontDestroyOnLoad>();
            }
            return controller;
        }
    }
}
