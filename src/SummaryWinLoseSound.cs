/*
 * Plays the pass or fail clip once, as soon as the TextMesh shows any text and the AutoType
 * message is exactly "Status: Pass" or "Status: Fail", the strings SummaryTextAlternative writes;
 * played blocks repeats.
 */
using UnityEngine;

public class SummaryWinLoseSound : MonoBehaviour 
{
	public AudioClip pass;
	public AudioClip fail;
	bool played;

	// Use this for initialization
	void Start () 
	{

	
	}
	
	// Update is called once per frame
	void Update () 
	{
		string shownText = GetComponent<TextMesh>().text;
		string statusMessage = GetComponent<AutoType>().message;


		if(shownText.Length > 0 && statusMessage == ("Status: Pass") && !played)
		{
			audio.PlayOneShot(pass);
			played = true;
		}

		if(shownText.Length > 0 && statusMessage == ("Status: Fail") && !played)
		{
			audio.PlayOneShot(fail);
			played = true;
		}
	}
}
