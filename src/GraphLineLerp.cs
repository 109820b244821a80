using UnityEngine;

/// <summary>
/// Grows a graph line's scale from nothing to full size over time, then reveals the right arrow.
/// </summary>
public class GraphLineLerp : MonoBehaviour {

    Vector3 start ;
    Vector3 end;
    float startTime;
    float journeyLength;
    Transform lineScale;
    UISprite rightArrow; // show when line is made
    WMG_Grid wmgGrid;//show grid lines when line is made
    WMG_Axis_Graph wmgAxis;//show axis values
    bool createGraph;
    UISprite uiSprite;
    public float speed = 1.0f;
    public float smooth  = 5.0f;

    // Use this for initialization
    void Awake () {
        uiSprite = GetComponent<UISprite>();
        uiSprite.enabled = false;
        lineScale = GetComponent<Transform>();
        // Example: from (0,0,1) to (300,3.1,1) the distance is about 300.02, so at speed 1 the
        // line takes about 300 seconds.
        start = new Vector3(0, 0, 1);//start scale
        end = new Vector3(300, 3.1f, 1);//end scale

        rightArrow = GameObject.Find("RightArrow").GetComponent<UISprite>();
        rightArrow.enabled = false;
	}

    public void startGraph()
    {
        startTime = Time.time; //current time when the graph is started
        // Lerp clamps the fraction at 1, so the scale stops at end and the equality check below
        // can become true.
        journeyLength = Vector3.Distance(start, end);//total distance from one end of the graph to another
        createGraph = true;
        uiSprite.enabled = true;
    }

    void Update()
    {
        if (createGraph)
        {
            float distCovered = (Time.time - startTime) * speed;
            float fractionOfJourney = distCovered / journeyLength;
            lineScale.localScale = Vector3.Lerp(start, end, fractionOfJourney);
            // Keeps firing every frame after completion because createGraph is never cleared.
            if (lineScale.localScale == end)
            {
                rightArrow.enabled = true;
            }
        }
    }
}
