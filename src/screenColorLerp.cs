/*
 * Flips the MeshRenderer's material between the colours to and from, waiting delay seconds between
 * flips; when flash is set, Start begins on to. ChangeColourTo records which colour is showing and
 * requests the next flip, which Update turns into one delayed coroutine. Setting stop prevents
 * further flips from being scheduled.
 */
using UnityEngine;
using System.Collections;

public class screenColorLerp : MonoBehaviour
{
    public Color from, to;
    public float delay;

    public bool changeColourBack;
    private string colourIsAt;

    public bool stop, nextBox, flash;

    void Start()
    {
        stop = false;
        changeColourBack = false;

        if(flash)
            ChangeColourTo(to, "to");
    }

    void Update()
    {
        if(changeColourBack && !stop)
        {
            StartCoroutine(DelayBetweenColourSwitch());
            changeColourBack = false;
        }
    }

    public void ChangeColourTo(Color newColour, string state)
    {
        GetComponent<MeshRenderer>().material.color = newColour;
        colourIsAt = state;
        changeColourBack = true;
    }

    IEnumerator DelayBetweenColourSwitch()
    {
        yield return new WaitForSeconds(delay);
       
        if (colourIsAt == "to")
            ChangeColourTo(from, "from");
        else if(colourIsAt == "from")
            ChangeColourTo(to, "to");    
    }
}
