/*
 * Writes a fixed rich-text legend into the attached TextMesh on Start, colouring cheap, average
 * and expensive treatment costs.
 */
using UnityEngine;

public class DiseaseCostKey : MonoBehaviour {

	void Start () 
	{
        
        GetComponent<TextMesh>().text = ("<color=white>Treatment Cost Key:</color> <color=green>Green is cheap,</color> <color=yellow>Yellow is average,</color> <color=red>Red is expensive</color>");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
