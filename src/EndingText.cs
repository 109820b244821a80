/*
 * Scrolls a UI RectTransform vertically from its Start position towards the y value endPos once
 * ScrollText is called, until StopScroll.
 */
using UnityEngine;

public class EndingText : MonoBehaviour {

    bool scroll;
    public float speed, endPos;
    Vector2 startTextPos;
    Vector2 endPosition;

    RectTransform rect;
    float startTime;

    // Use this for initialization
    void Start ()
    {
        rect = GetComponent<RectTransform>();
        startTextPos = rect.anchoredPosition;
	}
    
	// Update is called once per frame
	void Update ()
    {
	  
	    if (scroll == true)
        {
            // Distance comes from total time since ScrollText: with speed 50 the text is 100 units
            // along after 2 seconds, stopping at endPosition.
            rect.anchoredPosition = Vector2.MoveTowards(startTextPos, endPosition, (Time.time - startTime) * speed);

        }

	}

    public void ScrollText()
    {
        endPosition = new Vector2(startTextPos.x, endPos);
        startTime = Time.time;
        scroll = true;
    }

    public void StopScroll()
    {
        scroll = false;
    }

    public void ChangeSpeed(float newSpeed)
    {
        speed = newSpeed;
    }

}
