using UnityEngine;

/// <summary>
/// Fixed hint telling the player to read graph patterns.
/// </summary>
public class GraphTutorialText : MonoBehaviour 
{
    void Start () 
	{
        GetComponent<TextMesh>().text = ("Graph points appear here.\nLook for patterns to diagnose \nthe patient");	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
