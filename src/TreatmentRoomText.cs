/*
 * Intro puts message on screen in one of two ways: with autoType set it hands the text to AutoType
 * and starts typing, otherwise it writes straight into the TextMesh. In both, InsertLineBreak adds
 * line breaks unless ignoreLineBreak is set, so that component must then be present.
 */
using UnityEngine;

public class TreatmentRoomText : MonoBehaviour 
{
    public string message;
    public bool ignoreLineBreak;
    public bool autoType = true;
	
	public void	Intro()
	{
        if (autoType)
        {
            GetComponent<AutoType>().message = string.Empty;

            if (!ignoreLineBreak)
            {
                GetComponent<AutoType>().message = GetComponent<InsertLineBreak>().InsertLineBreaks(message);
            }
            else
            {
                GetComponent<AutoType>().message = message;
            }


            GetComponent<AutoType>().StartTyping();
        }
        else
        {
            GetComponent<TextMesh>().text = string.Empty;
            GetComponent<TextMesh>().text = ignoreLineBreak ? message : GetComponent<InsertLineBreak>().InsertLineBreaks(message);
        }
      
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
}
