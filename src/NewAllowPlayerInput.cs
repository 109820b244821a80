using UnityEngine;
using UnityEngine.UI;
using CoreValues;

public class NewAllowPlayerInput : MonoBehaviour
{
    private string message;

    private bool playerFinishedInput;
    private bool allowInput;

    private bool finishedMessage;


    private GameObject bed;

    public GameObject textInput; //the game object for the player to input at the in-game computer

    public bool inTreatmentRoom;
    public bool inEmail;


    public bool intro;
    private bool introNameGiven;
    private bool teoHackLevel;

  

    private int level;
    private void Awake()
    {
        
        level = GameObject.Find("Player Stats").GetComponent<PlayerStats>().level;


    }

    void Start()
    {
      
        // ">" is the prompt. The message, prompt included, is what gets sent to the console.
        message += ">";
       
    }

    void Update()
    {
        if (ValueManager.MenuOpen == false)
        {
            gameObject.GetComponent<Text>().text = message;

            // Backspace can delete the prompt; this puts it back on the next frame.
            if (message.Length == 0)
            {
                message += ">";
            }

            if (playerFinishedInput == false)
            {
                foreach (char c in Input.inputString)
                {
                    playerEnterChar(c);


                }
            }
        }


    }

    private void playerEnterChar(char c)
    {

        //cancel this command if the player wants to access the main console while running one of the preliminary tasks

        if (intro == true && c == '/')
        {
            return;
        }
        if (c == '\b')
        {
            if (message.Length != 0)
            {
                message = message.Substring(0, message.Length - 1);
            }
        }

        else if (c == '\n' || (c == '\r' && (playerFinishedInput == false) && message.Length != 0))
        {
            if (inEmail == true)
            {
                EnterMessage(message);
            }
            else if (inTreatmentRoom == true && message.Length > 1 && PatientOnStillBed())
            {
                // The line is reset first, so a command that throws can't leave it stuck.
                string line = message;
                message = string.Empty;
                Start();
                GetComponent<GetPlayerInputRegex>().searchPlayerInput(line);
            }
            else if (intro == true)
            {
                EnterLogin(message.TrimStart('>').Trim());
                message = string.Empty;
                Start();
            }
        }

        else
        {
            message += c;
        }
       


    }

    /// <summary>
    /// Login: the first line is the player's name, the next the answer, save or leave, to the
    /// security question. Anything else is refused in the "error" text.
    /// </summary>
    private void EnterLogin(string answer)
    {
        PlayerStats playerStats = GameObject.Find("Player Stats").GetComponent<PlayerStats>();
        IntroSceneText introScene = GameObject.Find("intro").GetComponent<IntroSceneText>();
        if (introNameGiven == false && answer.Length == 0)
        {
            GameObject.Find("error").GetComponent<TextMesh>().text = "Please enter a name";
        }
        else if (introNameGiven == false)
        {
            playerStats.playerName = answer;
            introNameGiven = true;
            introScene.LoadingScreen();
        }
        else if (answer.ToLower() == "save" || answer.ToLower() == "leave")
        {
            playerStats.initialChoiceWasSave = answer.ToLower() == "save";
            introScene.LoadingScreen2();
        }
        else
        {
            GameObject.Find("error").GetComponent<TextMesh>().text = "Please answer save or leave";
        }
    }

    /// <summary>
    /// Room commands are taken only while a patient lies on the bed and it stands still: not
    /// before the first patient arrives, while the bed moves, or once the day is over.
    /// </summary>
    private bool PatientOnStillBed()
    {
        BedMovement bedMovement = GetComponent<GetPlayerInputRegex>().bedMovement;
        return bedMovement.moved == false && bedMovement.patientDiagnosed == false && bedMovement.transform.position.x == bedMovement.onScreen;
    }

    public string GetMessage()
    {
        return message;
    }

    public void EnterMessage(string messageToSearch)
    {
        GetComponent<NewEmailConsole>().searchPlayerInput(messageToSearch);

        // Resets the line and calls Start to put the ">" prompt back.
        message = string.Empty;

        Start();


    }

}
