using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// One game played as a player would: each action is the input of the next frame, then the
    /// frames run on the game clock and the texts that changed on screen are reported.
    /// </summary>
    public class Session
    {
        /// <summary>Game seconds in one frame.</summary>
        public const float FrameTime = 0.02f;

        /// <summary>Game seconds run after each action, so that its effects show.</summary>
        public const float SettleTime = 0.5f;

        readonly Dictionary<UnityEngine.Object, string> shown = new Dictionary<UnityEngine.Object, string>();

        public Session()
        {
            Scenes.Register();
            Engine.Reset();
            Engine.LoadLevel("Main Menu");
            Run(SettleTime);
        }

        /// <summary>
        /// Plays one action: a typed line; "click &lt;object&gt;"; "key &lt;name&gt;"; "wait &lt;seconds&gt;";
        /// "scan &lt;scanner&gt;"; "load". Returns the texts that changed, as "object: text".
        /// </summary>
        public List<string> Do(string action)
        {
            string[] words = action.Trim().Split(new[] { ' ' }, 2);
            string rest = words.Length > 1 ? words[1].Trim() : "";
            switch (words[0])
            {
                case "click":
                    Click(rest);
                    break;
                case "key":
                    Engine.Press(rest);
                    Run(SettleTime);
                    break;
                case "wait":
                    Run(float.Parse(rest, CultureInfo.InvariantCulture));
                    break;
                case "scan":
                    Scan(rest);
                    break;
                case "load":
                    Load();
                    break;
                default:
                    Engine.Type(action + "\n");
                    Run(SettleTime);
                    break;
            }
            return Changes();
        }

        /// <summary>Runs frames for the given game seconds.</summary>
        public void Run(float seconds)
        {
            for (float t = 0; t < seconds - 1e-4f; t += FrameTime) Engine.Frame(FrameTime);
        }

        /// <summary>The on-screen texts that changed since the last call, as "object: text".</summary>
        public List<string> Changes()
        {
            List<string> lines = new List<string>();
            foreach (GameObject go in Engine.Objects)
            {
                if (!go.activeInHierarchy) continue;
                TextMesh mesh = go.GetComponent<TextMesh>();
                UnityEngine.UI.Text text = go.GetComponent<UnityEngine.UI.Text>();
                UnityEngine.Object key = (UnityEngine.Object)mesh ?? text;
                if (key == null) continue;
                string now = mesh != null ? mesh.text : text.enabled ? text.text : "";
                string before;
                if (shown.TryGetValue(key, out before) && before == now) continue;
                shown[key] = now;
                if (now.Length > 0 || before != null) lines.Add(go.name + ": " + now.Replace("\n", "\n    "));
            }
            return lines;
        }

        /// <summary>The live, active object of that name, or an error naming it.</summary>
        public static GameObject Find(string name)
        {
            GameObject go = GameObject.Find(name);
            if (go == null) throw new ArgumentException("No object named '" + name + "' on screen");
            return go;
        }

        // A left click: the listeners of the object's Button, else its OnMouseDown or OnClick,
        // with the mouse button down in the frame that follows.
        void Click(string name)
        {
            if (name.Length > 0)
            {
                GameObject go = Find(name);
                ButtonClick button = go.GetComponent<ButtonClick>();
                if (button != null)
                {
                    if (go.GetComponent<UnityEngine.UI.Button>().enabled) button.listeners();
                }
                else if (!Engine.Send(go, "OnMouseDown")) Engine.Send(go, "OnClick");
            }
            Engine.Click();
            Run(SettleTime);
        }

        // The mouse brings the laser over the scanner; it enters the trigger, clicks, stays and
        // leaves.
        void Scan(string name)
        {
            GameObject scanner = Find(name);
            GameObject laserObject = Find(Scenes.Laser);
            Collider2D laser = laserObject.GetComponent<Collider2D>();
            Engine.MoveMouse(Camera.main.WorldToScreenPoint(scanner.transform.position));
            for (float t = 0; t < 10 && Vector2.Distance(laserObject.transform.position, scanner.transform.position) > 0.01f; t += FrameTime)
                Engine.Frame(FrameTime);
            Engine.Send(scanner, "OnTriggerEnter2D", laser);
            Engine.Frame(FrameTime);
            Engine.Click();
            Engine.Send(scanner, "OnTriggerStay2D", laser);
            Engine.Frame(FrameTime);
            Engine.Send(scanner, "OnTriggerStay2D", laser);
            Engine.Frame(FrameTime);
            Engine.Send(scanner, "OnTriggerExit2D", laser);
            Run(SettleTime);
        }

        // The main menu's continue: SaveManager.LoadGame on the Player Stats, made from the
        // prefab as the login does when there is none.
        void Load()
        {
            GameObject stats = GameObject.Find("Player Stats");
            if (stats == null)
            {
                stats = (GameObject)UnityEngine.Object.Instantiate(Scenes.PlayerStatsPrefab);
                stats.name = "Player Stats";
            }
            CoreValues.SaveManager.LoadGame(stats.GetComponent<PlayerStats>());
            Run(SettleTime);
        }
    }
}
