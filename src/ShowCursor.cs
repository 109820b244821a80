using UnityEngine;


public class ShowCursor : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        // Shows the system cursor as soon as this object starts.
        Screen.showCursor = true;
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
