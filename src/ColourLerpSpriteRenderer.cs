/*
 * Flips the object's SpriteRenderer colour between to and from, starting at Start when
 * newDiagGuide is set or when StartLerp is called. ChangeColourTo raises changeColour, Update
 * starts DelayBetweenColourSwitch, and that coroutine calls ChangeColourTo again.
 */
using UnityEngine;
using System.Collections;

public class ColourLerpSpriteRenderer : MonoBehaviour {

    public Color from;
    public Color to;
    public float delay;
    SpriteRenderer renderer;
    public bool changeColour = false;
    public bool newDiagGuide;

    void Start() {
        if (newDiagGuide) {
            StartLerp();
        }
    }

    public void StartLerp() {
        renderer = GetComponentInChildren<SpriteRenderer>();
        ChangeColourTo(to);
    }

    void Update() {
        if (changeColour == true) {
            StartCoroutine(DelayBetweenColourSwitch());
            changeColour = false;
        }
    }

    void ChangeColourTo(Color newColour) {
        GetComponent<SpriteRenderer>().color = newColour;
        changeColour = true;
    }

    IEnumerator DelayBetweenColourSwitch() {
        // A zero wait still yields, so the colour flips every frame or two rather than on a timer.
        yield return new WaitForSeconds(0);
        // The colour must match exactly; if a third colour is set from elsewhere, neither branch
        // runs and the flipping stops.
        if (GetComponent<SpriteRenderer>().color == to) {
            ChangeColourTo(from);
        }
        else if (GetComponent<SpriteRenderer>().color == from) {
            ChangeColourTo(to);
        }
    }    
}
