/*
 * Hides the graph's ticks and labels on Awake, then after delay seconds starts the grid build and
 * both axis line animations together.
 */
using UnityEngine;
using System.Collections;

public class InitiateGridBuild : MonoBehaviour 
{

    public GameObject scatterPlot;
    public GameObject VectorGridMain;
    public GameObject yLine;
    public GameObject xLine;

    public float delay;
    
    WMG_Axis_Graph wmgAxis;
	void Awake () 
    {
        wmgAxis = scatterPlot.GetComponent<WMG_Axis_Graph>();

        wmgAxis.hideXTicks = true;
        wmgAxis.hideYTicks = true;
        wmgAxis.hideXLabels = true;
        wmgAxis.hideYLabels = true;

        // The coroutine lets the hidden graph appear first while the grid and axis lines wait for
        // the delay.
        StartCoroutine(GridBuild());
	}
	
	void Update () 
    {
	}

    private IEnumerator GridBuild()
    {
        yield return new WaitForSeconds(delay);
        VectorGridMain.GetComponent<VectorGridBuild>().startGrid();
        yLine.GetComponent<YGraphLineLerp>().startGraph();
        xLine.GetComponent<GraphLineLerp>().startGraph();
    }
}
