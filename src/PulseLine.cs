using UnityEngine;
using Vectrosity;

/// <summary>
/// A heart-monitor pulse drawn as a screen-space line centred on this object: flat, one beat up
/// and down, flat again, length pixels wide with the beat height pixels tall.
/// </summary>
public class PulseLine : MonoBehaviour
{
    public VectorLine myLine;

    public Material lineMaterial;
    public Color color;
    public float width;
    public float length;
    public float height;

    /// <summary>
    /// Public so it can run again to rebuild the line. It requires an object named "Main Camera".
    /// </summary>
    public void Start()
    {
        Camera camera = GameObject.Find("Main Camera").GetComponent<Camera>();
        Vector3 centre = camera.WorldToScreenPoint(transform.position);

        float left = centre.x - length / 2;
        float y = centre.y;

        Vector2[] points = new Vector2[6];
        points[0] = new Vector2(left, y);
        points[1] = new Vector2(left + length * 0.4f, y);
        points[2] = new Vector2(left + length * 0.5f, y + height);
        points[3] = new Vector2(left + length * 0.6f, y - height / 2);
        points[4] = new Vector2(left + length * 0.7f, y);
        points[5] = new Vector2(left + length, y);

        myLine = new VectorLine(name, points, color, lineMaterial, width, LineType.Continuous, Joins.Weld);
        myLine.Draw();
    }
}
