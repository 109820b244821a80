/*
 * Makes a text mesh blink by switching its alpha between fully visible and invisible on a frame
 * counter, and only when loop is on.
 */
using UnityEngine;

public class LerpAlpha : MonoBehaviour 
{
    public bool loop;
    public int blinkSpeed = 10; // a larger number will take multiple frames to happen

    private float alpha;
    private bool fadeOut;
    public float speed;
    private Color notVisible;
    private Color visible;
    private Color currentColor;
    private int counter;
    private float startTime;

    private void Start()
    {
        // Both colours keep the starting RGB of the text mesh and change only alpha.
        currentColor = GetComponent<TextMesh>().color;
        visible = new Color(currentColor.r, currentColor.g, currentColor.b, 1f); // initiate with number existing
        notVisible = new Color(visible.r, visible.g, visible.b, 0f); // initiate with number existing
    }

    private void Update()
    {
        // The counter goes from 0 to blinkSpeed, so with blinkSpeed 10 the text is invisible for
        // one frame in every eleven.
        if (counter == blinkSpeed) { fadeOut = true; counter = 0; }
        else { fadeOut = false; counter++; }

        if (loop)
        {
            if (fadeOut)
            {
                float distCovered = (Time.time - startTime) * speed;
                float fractionOfTote = distCovered / 1f;
                GetComponent<TextMesh>().color = notVisible;
            }
            else
            {
                GetComponent<TextMesh>().color = visible;
            }
        }
    }

    private void fadeLerp(int start, int end)
    {
        startTime = Time.time;
    }
}
