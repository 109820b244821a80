/*
 * startAnimations runs an intro sequence: it gives two AutoType objects their messages and starts
 * both typing, then starts the grid build and the X and Y graph-line animations. Each object is
 * found by exact name with GameObject.Find, so all five must exist in the scene under those names
 * when it runs.
 */
using UnityEngine;

public class IntroGraphText : MonoBehaviour {

	// Use this for initialization
	void Awake () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}


    void startAnimations()
    {
        AutoType textAnim, graphText;
        

        textAnim = GameObject.Find("carbonate").GetComponent<AutoType>();
        graphText = GameObject.Find("graphText").GetComponent<AutoType>();
        textAnim.message = ("carbonate");
        graphText.message = ("Look for cluster in graph \nif a cluster cannot be found\npatient is healthy and can\nbe discharged");
        textAnim.StartTyping();
        graphText.StartTyping();

        VectorGridBuild vectorGridAnim = GameObject.Find("Vector Grid").GetComponent<VectorGridBuild>();
        GraphLineLerp lineXAnim = GameObject.Find("LineX").GetComponent<GraphLineLerp>();
        YGraphLineLerp lineYAnim = GameObject.Find("LineY").GetComponent<YGraphLineLerp>();

        vectorGridAnim.startGrid();
        lineXAnim.startGraph();
        lineYAnim.startGraph();

    }
}
