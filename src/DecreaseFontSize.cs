/*
 * Picks a font size for a set of TextMeshes from a string's length and returns the string
 * unchanged, so the call can wrap a text assignment.
 */
using System.Collections.Generic;
using UnityEngine;

public class DecreaseFontSize : MonoBehaviour {

    public List<TextMesh> textMeshObjects = new List<TextMesh>();
    public int cutoff;
    public int largeSize;
    public int smallSize;
    private bool reduceText;
    private AssignEmailsToSlots assignEmailsToSlots;

    void Start() {
        reduceText = false;
    }

    void Update() {

    }

    public string DecreaseFont(string s) {
        // Once one string exceeds cutoff, reduceText stays true. With cutoff 40, a 50-character
        // string shrinks the text and a later 10-character one leaves it small.
        if (s.Length > cutoff) {
            foreach (TextMesh t in textMeshObjects) {
                t.fontSize = smallSize;
            }
            reduceText = true;
        }
        else if (reduceText != true) {
            foreach (TextMesh t in textMeshObjects) {
                t.fontSize = largeSize;
            }
        }
        return s;
    }
}
