using UnityEngine;
using System.Collections;

/// <summary>
/// Drives the login intro: prompt, security question, loading text, title, fade-out, then the mail
/// scene.
/// </summary>
public class IntroSceneText : MonoBehaviour {
    public string message;
    GameObject welcomeText;

    bool finished;
    public float delay;
    public float delay2;
    public float delay3;
    public float delay4;
    public GameObject startMusic;
    public float letterPause = 0.2f;
    private TextFadeOut fadeOut;
    public GameObject prefab;//player stats prefab

    private void Awake()
    {
        // Must run before anything else reads Player Stats, since this destroys and replaces that
        // object.
        ResetPlayerStats();//has to be reset on intro scene because intro scene is the only scene you can get if you don't have a login
		welcomeText = GameObject.Find("welcome text");
		welcomeText.GetComponent<TreatmentRoomText>().message = "Loading SORS system. Enter name to login:";
		welcomeText.GetComponent<TreatmentRoomText>().Intro ();
		fadeOut = GameObject.Find("SORS").GetComponent<TextFadeOut>();
    }//end awake()

    // Update is called once per frame
    void Update () {
		// Loads the mail scene once the SORS title has faded below zero; startMusic survives the
		// load so the intro music keeps playing.
		if(fadeOut.fadeValue < 0)
		{
            DontDestroyOnLoad(startMusic);
			Application.LoadLevel("MailScene");
		}
    }//end update()

    /// <summary>
    /// 1 called in LoadingScreen (when you log in for the 1st time) start asking you how you feel about a murder on scree
    /// </summary>
	public void LoadingScreen()
	{
		welcomeText.GetComponent<TreatmentRoomText>().message = "First time login detected. Please answer security question to proceed:";
        GameObject.Find("error").GetComponent<TextMesh>().text = string.Empty;
		welcomeText.GetComponent<TreatmentRoomText>().Intro ();
        StartCoroutine(SecurityQuestion());
	}//endLoadingScreen()

    /// <summary>
    /// 3 call the first part intro text, then start the delayed sequence that plays the music intro,
    /// shows the title texts and fades them out
    /// </summary>
	public void LoadingScreen2()
	{
        GameObject.Find("security question").GetComponent<TextMesh>().text = string.Empty;
        GameObject.Find("error").GetComponent<TextMesh>().text = string.Empty;
        GameObject.Find("player input").SetActive(false);
		welcomeText.GetComponent<TreatmentRoomText>().message = "Login Accepted. Loading SORS... Loading Email... Loading Profile... Loading Diagnosis Guide...Done";
		// A cut-off of 15 wraps the long loading message into short lines; LoadingScreen3 sets it
		// back to 50.
		welcomeText.GetComponent<InsertLineBreak>().cutOff = 15;
		welcomeText.GetComponent<TreatmentRoomText>().Intro ();
        StartCoroutine(Delay(1));
	}//end LoadingScreen2()

/// <summary>
/// 2 delay between this and LoadingScreen2
/// </summary>
/// <param name="stage"></param>
/// <returns></returns>
	IEnumerator Delay(int stage)
	{
		if(stage==1)
		{
            yield return new WaitForSeconds(delay2);
            LoadingScreen3(); 
		}else if(stage == 2)
        {
            yield return new WaitForSeconds(delay3);
            startMusic.GetComponent<StartMusic>().StartIntroMusic();
            GameObject.Find("SORS").GetComponent<TreatmentRoomText>().message = "S.O.R.S";
            GameObject.Find("SORS").GetComponent<TreatmentRoomText>().Intro();
            GameObject.Find("SORS tag").GetComponent<TreatmentRoomText>().message = "spatially offset raman spectroscopy";
            GameObject.Find("SORS tag").GetComponent<TreatmentRoomText>().Intro();
            StartCoroutine(Delay(3));
        } else if (stage == 3)
        {
            yield return new WaitForSeconds(delay4);
            GameObject.Find("SORS").GetComponent<TextFadeOut>().fadeOut = true;
            GameObject.Find("SORS tag").GetComponent<TextFadeOut>().fadeOut = true;
            GameObject.Find("welcome text").GetComponent<TextFadeOut>().fadeOut = true;
        }//end if
	}//end IEnumerator

    /// <summary>
    /// 3 show them 2nd part intro texts
    /// </summary>
	void LoadingScreen3()
	{
		welcomeText.GetComponent<TreatmentRoomText>().message = "system is ready. Doctor, welcome to:";
		welcomeText.GetComponent<InsertLineBreak>().cutOff = 50;
		welcomeText.GetComponent<TreatmentRoomText>().Intro ();
		StartCoroutine(Delay(2));
	}//end LoadingScreen3()

    /// <summary>
    /// 2 actual first counttdown delay
    /// </summary>
    /// <returns></returns>
    IEnumerator SecurityQuestion()
    {
        yield return new WaitForSeconds(delay);
		GameObject.Find("security question").GetComponent<TreatmentRoomText>().message = "A murderer, bleeding to death. Save or leave?";
        GameObject.Find("security question").GetComponent<TreatmentRoomText>().Intro();
    }//end SecurityQuestion()

    void removeText()
	{
        welcomeText.GetComponent<TextMesh>().text = string.Empty;
        GameObject.Find("press enter").SetActive(false);
    }

    /// <summary>
    /// Quickly and easily create a brand new Player Stats to reset all the stats of the game
    /// </summary>
    private void ResetPlayerStats()
    {
        GameObject playerStatsObject = GameObject.Find("Player Stats");//find the object
		// DestroyImmediate removes the old object at once, so the Find by name later can't return
		// the stale one; a missing object is passed through as null.
		DestroyImmediate(playerStatsObject);//destroy it instantly
        GameObject newPlayerStats = Instantiate(prefab) as GameObject;//instantiate a brand new one
		// Renamed because the instance would otherwise carry "(Clone)" and every Find("Player
		// Stats") would miss it.
		newPlayerStats.name = "Player Stats";//change its name to Player Stats so we can find it later
    }//end ResetPlayerStats()
	
}//end classIntroSceneText
