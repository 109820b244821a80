/*
 * Grows a sprite's scale from (0,0,1) to (3,200,1) once startGraph is called. It then shows the
 * top arrow sprite and the ticks and labels of the WMG_Axis_Graph on the object named ScatterPlot.
 * Awake finds both named objects and hides this sprite and the arrow until then.
 */
using UnityEngine;

public class YGraphLineLerp : MonoBehaviour
{
    private Vector3 start;
    private Vector3 end;

    private float startTime;
    private float journeyLength;

    public float speed = 1;
    public float smooth = 5;

    private Transform lineScale;
    private UISprite topArrow;
    private WMG_Axis_Graph wmgAxis;

    bool createGraph;
    private GameObject scatterPlot;
    private UISprite uiSprite;

    void Awake()
    {
        wmgAxis = GameObject.Find("ScatterPlot").GetComponent<WMG_Axis_Graph>();
        uiSprite = GetComponent<UISprite>();
        uiSprite.enabled = false;

        lineScale = GetComponent<Transform>();
        start = new Vector3(0, 0, 1);
        end = new Vector3(3, 200, 1);

        topArrow = GameObject.Find("TopArrow").GetComponent<UISprite>();
        topArrow.enabled = false;
    }

    public void startGraph()
    {
        startTime = Time.time;

        journeyLength = Vector3.Distance(start, end);

        createGraph = true;
        uiSprite.enabled = true;
    }

    void Update()
    {
        if(createGraph)
        {
            float distCovered = (Time.time - startTime) * speed;
            // The fraction is elapsed time times speed over the length of the change, about 200.02
            // units, so at speed 1 growth takes about 200 seconds.
            float fracJourney = distCovered / journeyLength;
            lineScale.localScale = Vector3.Lerp(start, end, fracJourney);

            // The reveal repeats on every later frame, since createGraph is not cleared.
            if(lineScale.localScale == end)
            {
                topArrow.enabled = true;
                wmgAxis.hideXTicks = false;
                wmgAxis.hideYTicks = false;
                wmgAxis.hideXLabels = false;
                wmgAxis.hideYLabels = false;
            }
        }
    }
}
