using UnityEngine;

/// <summary>
/// Fixed hint pointing at the graph area, set once at start.
/// </summary>
public class GraphRefText : MonoBehaviour {

    AutoType autoType;

	// Use this for initialization
	void Start () 
	{
		GetComponent<TextMesh>().text = ("View graph \npatterns here");	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
