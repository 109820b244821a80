/*
 * Animates the object's scale in two phases: it grows along x at a reduced height, then grows
 * along y up to endValue, and it can later collapse its height to zero. scaleUP and scaleDown set
 * the start, the target and the flags, while Update lerps localScale each frame and chains into
 * the y phase once x arrives. An optional AudioSource is unmuted and played when a grow phase
 * begins and is muted on collapse.
 */
using UnityEngine;

public class ScaleObjectUP : MonoBehaviour {

    private float startTime;
    private float range;

    public float speed;
    public Vector3 endValue;
    private Vector3 start;
    private Vector3 tempEnd;
    private float y;
    public bool scaling;
    private AudioSource audioSource;
    private bool hasAudio;
    public bool scaleOnStart;
    private bool scalingDown, scalingX;
    private float intermediateY;

    public float intermediateYFactor = 10; //bigger the number the smaller Y will be in intermediate stage
    public bool graph;
    public GameObject scatterPlot;



    void Awake()
    {
        // Sets the height held during the x phase. For example, endValue.y 5 and factor 10 give
        // 0.5. It is computed once here, so later changes to endValue or the factor don't affect
        // it.
        intermediateY = endValue.y / intermediateYFactor;

        if (GetComponent<AudioSource>())
        {
            audioSource = GetComponent<AudioSource>();
            hasAudio = true;
            audioSource.mute = true;
        }
        else
            hasAudio = false;

        if (scaleOnStart)
            scaleUP('x');
    }
	
    void Update()
    {
        if(scaling)
        {
            float distCovered = (Time.time - startTime) * speed;
            float fracJourney = distCovered / range;

            // Both the collapse and the x phase target tempEnd; only the y phase targets endValue.
            if (scalingDown)
                transform.localScale = Vector3.Lerp(start, tempEnd, fracJourney);
            else if(scalingX)
                transform.localScale = Vector3.Lerp(start, tempEnd, fracJourney);
            else
                transform.localScale = Vector3.Lerp(start, endValue, fracJourney);       
        }

        if (scalingDown)
        {
            if (transform.localScale == tempEnd)
                scaling = false;
        }
        else
        {
            // When x has arrived but y hasn't, the y phase starts. scalingX is cleared only after
            // the call because scaleUP('y') requires it to be set. Once it is cleared, the
            // repeated calls from this branch during the y phase do nothing.
            if (transform.localScale.x == endValue.x && transform.localScale.y != endValue.y)
            {
                scaleUP('y');
                scalingX = false;
            }
            else if(transform.localScale == endValue)
                scaling = false;
        }
    }

    public void scaleUP(char axis)
    {
        // The y phase restarts from the intermediate height rather than from the current y, and
        // keeps the x reached in the first phase. Any other axis, or 'y' outside the x phase, is
        // ignored.
        if(axis == 'y' && scalingX)
        {
             start = new Vector3(transform.localScale.x, intermediateY, transform.localScale.z);

            transform.localScale = start;
            startTime = Time.time;

            range = Vector3.Distance(endValue, start);

            scaling = true;
            scalingDown = false;

            if(hasAudio)
            {
                audioSource.mute = false;
                audioSource.Play();
            }
        }
        else if (axis == 'x')
        {
            start = new Vector3(0, intermediateY, transform.localScale.z);
            tempEnd = new Vector3(endValue.x, intermediateY, transform.localScale.z);

            transform.localScale = start;
            startTime = Time.time;

            range = Vector3.Distance(tempEnd, start);

            scaling = true;
            scalingDown = false;
            scalingX = true;

            if (hasAudio)
            {
                audioSource.mute = false;
                audioSource.Play();
            }
        }
    }

    public void scaleDown()
    {
        if (graph)
            scatterPlot.SetActive(false);

        // Collapses only the height to zero; x and z stay as they are. Child text is blanked and
        // audio is muted at once, not when the collapse ends.
        tempEnd = new Vector3(transform.localScale.x, 0, transform.localScale.z);
        start = transform.localScale;

        startTime = Time.time;

        range = Vector3.Distance(start, tempEnd);

        scaling = true;
        scalingDown = true;

        TextMesh[] textMeshes = GetComponentsInChildren<TextMesh>();

        foreach (TextMesh textMesh in textMeshes)
            textMesh.text = " ";

        if (hasAudio)
            audioSource.mute = true;
    }
}
