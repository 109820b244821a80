// Stand-in for Graph Maker's WMG_Axis_Graph and WMG_Grid, written from the game's calls
// (InitiateGridBuild, YGraphLineLerp, GraphLineLerp, ShowDiseaseInfo). Not the library's code.
using UnityEngine;

/// <summary>An axis graph; the game only shows or hides its ticks and labels.</summary>
public class WMG_Axis_Graph : MonoBehaviour
{
    public bool hideXTicks;
    public bool hideYTicks;
    public bool hideXLabels;
    public bool hideYLabels;
}

/// <summary>A graph's grid lines; the game only names the type.</summary>
public class WMG_Grid : MonoBehaviour
{
}
