// Stand-in for Graph Maker's WMG_Series, written from the game's calls (DiseaseScan and its
// subclasses, CurrentPatient, NewShowDiseaseInfo). Not the library's code.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A series of graph points: its values, and one point sprite (a child GameObject with a
/// SpriteRenderer, placed at its value) per value once CreateOrDeleteSpritesBasedOnPointValues runs.
/// </summary>
public class WMG_Series : MonoBehaviour
{
    public List<Vector2> pointValues = new List<Vector2>();
    public Color pointColor = Color.white;

    private readonly List<GameObject> pointSprites = new List<GameObject>();

    /// <summary>Creates or destroys point sprites until there is one per value, placed at it.</summary>
    public void CreateOrDeleteSpritesBasedOnPointValues()
    {
        pointSprites.RemoveAll(p => !p); // ones destroyed from outside
        while (pointSprites.Count > pointValues.Count)
        {
            int last = pointSprites.Count - 1;
            Destroy(pointSprites[last]);
            pointSprites.RemoveAt(last);
        }
        while (pointSprites.Count < pointValues.Count)
        {
            GameObject point = new GameObject(name + " point " + pointSprites.Count);
            point.transform.parent = transform;
            point.AddComponent<SpriteRenderer>().color = pointColor;
            pointSprites.Add(point);
        }
        for (int i = 0; i < pointSprites.Count; i++)
        {
            Vector2 v = pointValues[i];
            pointSprites[i].transform.localPosition = new Vector3(v.x, v.y, 0f);
        }
    }

    /// <summary>Gives every point sprite the current pointColor.</summary>
    public void UpdatePointColor()
    {
        foreach (GameObject point in pointSprites)
        {
            if (!point) continue;
            SpriteRenderer sprite = point.GetComponent<SpriteRenderer>();
            if (sprite) sprite.color = pointColor;
        }
    }
}
