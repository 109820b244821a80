using UnityEngine;

/// <summary>
/// Fixed hint on using the mouse scanner, set once at start.
/// </summary>
public class RoboGuiTutorialText : MonoBehaviour
{
    AutoType autoType;

    // Use this for initialization
    void Start ()
    {
        GetComponent<TextMesh>().text = ("Use the mouse\nto control the\nscanner. Click\non the patient\nto scan them");
	}
	
	// Update is called once per frame
	void Update ()
    {

    }
}
