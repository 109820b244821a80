/*
 * Loops a console prompt between two lines. Once AutoType has finished typing ">lifestyle advice",
 * the text turns to turnTo; after delay it types ">remove", and after delay2 it restores the
 * starting colour and types ">lifestyle advice" again, which restarts the loop when that finishes.
 * switchYellow keeps Update from starting a second loop meanwhile; completeReset stops the
 * coroutines and restores the colour.
 */
using UnityEngine;
using System.Collections;

public class TurnConsoleTextYellow : MonoBehaviour {
    public AutoType autoType;
    private Color startColor;
    public Color turnTo;
    public float delay;
    public float delay2;
    bool switchYellow;

	// Use this for initialization
	void Start () 
    {
        startColor = GetComponent<TextMesh>().color;
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (autoType.finishedMessage && !switchYellow && autoType.message ==">lifestyle advice")
        {
            TurnYellow();
            switchYellow = true;
        }
	}

    public void TurnYellow()
    {
        GetComponent<TextMesh>().color = turnTo;

        StartCoroutine(Delay());
    }

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(delay);
        autoType.message = ">remove";
        autoType.StartTyping();
        StartCoroutine(Delay2());
    }

    IEnumerator Delay2()
    {
        yield return new WaitForSeconds(delay2);
        GetComponent<TextMesh>().color = startColor;
        switchYellow = false;
        autoType.message = ">lifestyle advice";
        autoType.StartTyping();
    }

    public void completeReset()
    {
        StopAllCoroutines();
        GetComponent<TextMesh>().color = startColor;
        switchYellow = false;
    }
}
