using UnityEngine;

/// <summary>
/// Fixed tutorial hint about console commands, set once at start.
/// </summary>
public class ConsoleTutorialText : MonoBehaviour {

    AutoType autoType;

	// Use this for initialization
	void Start ()
    {
        GetComponent<TextMesh>().text = ("Type commands into the \nconsole to diagnose, or \ndischarge, patients");	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
