/*
 * Flashes a TextMesh between to and from every delay seconds. ChangeColourTo sets the colour and
 * raises changeColourBack. Update sees the flag, clears it and starts DelayBetweenColourSwitch,
 * which waits and calls ChangeColourTo with the other colour, so the loop keeps itself going until
 * stop is set. Start begins flashing only on level 0 without nextBox, or when flash is set.
 */
using UnityEngine;
using System.Collections;

public class ColourLerp : MonoBehaviour {

    public Color from;
    public Color to;
    public float delay;
    public bool changeColourBack = false;
    private string colourIsAt;
    public bool stop;
    public bool nextBox;
    public bool flash;

    void Start() {
        int level = GameObject.Find("Player Stats").GetComponent<PlayerStats>().level;
        stop = false;
        changeColourBack = false;
        if (level == 0 && nextBox==false) {            
            ChangeColourTo(to, "to");
        }
        if (flash == true) {
            ChangeColourTo(to, "to");
        }
    }

    void Update() {
        if (changeColourBack == true && !stop) {
            StartCoroutine(DelayBetweenColourSwitch());
            changeColourBack = false;
        }
    }

    public void ChangeColourTo(Color newColour, string state) {
        GetComponent<TextMesh>().color = newColour;
        colourIsAt = state;
        changeColourBack = true;
    }

    IEnumerator DelayBetweenColourSwitch() {
        yield return new WaitForSeconds(delay);
        // Only "to" and "from" are handled; any other colourIsAt ends the loop.
        if (colourIsAt == "to") {
            ChangeColourTo(from, "from");
        }
        else if (colourIsAt == "from") {
            ChangeColourTo(to, "to");
        }
    }

    /// <summary>
    /// Resets the text to white, cancels the pending switch and reruns Start, which clears stop and
    /// restarts flashing only under Start's conditions.
    /// </summary>
    public void OnMouseExit() {
        GetComponent<TextMesh>().color = Color.white;
        StopAllCoroutines();
        Start();
    }

    public void StopLerp(){
        stop=true;
        StopAllCoroutines();
        GetComponent<TextMesh>().color = Color.white;
    }    
}
