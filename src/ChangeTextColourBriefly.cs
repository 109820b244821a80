/*
 * Tints a TextMesh to the to colour while the pointer is over it and back to from on exit; a click
 * shows to for delay seconds, then from.
 */
using UnityEngine;
using System.Collections;

public class ChangeTextColourBriefly : MonoBehaviour {

    public Color from, to;
    public float delay;
    public TextMesh text;

	void Start () {
        if (text == null) {
            text = gameObject.GetComponent<TextMesh>();
        }
	}
	
    void OnMouseDown() {
        StartCoroutine(ChangeColourBriefly());
    }

    void OnMouseOver() {
        text.GetComponent<TextMesh>().color = to;
    }

    void OnMouseExit() {
        text.GetComponent<TextMesh>().color = from;
    }

    /// <summary>
    /// OnMouseOver runs every frame the pointer stays over, so after the delay it sets to again at
    /// once.
    /// </summary>
    IEnumerator ChangeColourBriefly() {
        text.GetComponent<TextMesh>().color = to;
        yield return new WaitForSeconds(delay);
        text.GetComponent<TextMesh>().color = from;
    }
}
