/*
 * Outlines the object on screen with a Vectrosity line. Start projects the corners of the scaled
 * mesh extents, centred on the object's position, through the Main Camera and builds a closed
 * five-point line. With lerp off the rectangle is drawn at once. With lerp on, every point starts
 * at the top-left corner and Update, through LerpLine, sweeps the points out to their corners.
 * Start is public, so it can be called again to rebuild the line.
 */
using System;
using UnityEngine;
using Vectrosity;

public class VectrosityTests : MonoBehaviour
{
    public VectorLine myLine;
    private Bounds bounds;

    private float scaleX;
    private float scaleY;
    Vector2 vect1, vect2, vect3, vect4, vect5, vect6;

    public float startTime;
    public float journeyLength;
    public float speed = 0.5F;
    public bool lerp = true;
    public String name = "default";
    public Material lineMaterial;
    public Color color;
    public float width;
    private Vector2[] points;
    private bool complete;

    public bool storeVectors;

    public void Start()
    {
        points = new Vector2[5];
        Camera cam = GameObject.Find("Main Camera").GetComponent<Camera>();
        Mesh mesh = GetComponent<MeshFilter>().mesh;


        scaleX = transform.localScale.x;
        scaleY = transform.localScale.y;

        bounds = mesh.bounds;

        // Gives the half-width and half-height in world units: mesh extents are local, so they are
        // scaled by the x and y of localScale.
        float extentsX = scaleX * bounds.extents.x;
        float extentsY = scaleY * bounds.extents.y;

        Vector3 posS1 = cam.WorldToScreenPoint(new Vector3(transform.position.x, transform.position.y, transform.position.z));

        Vector3 pos1 = cam.WorldToScreenPoint(new Vector3(transform.position.x - extentsX, transform.position.y + extentsY, transform.position.z));
        vect2 = new Vector3(pos1.x, pos1.y, pos1.z);

        Vector3 pos2 = cam.WorldToScreenPoint(new Vector3(transform.position.x + extentsX, transform.position.y + extentsY, transform.position.z));
        vect3 = new Vector2(pos2.x, pos2.y);

        Vector3 pos3 = cam.WorldToScreenPoint(new Vector3(transform.position.x + extentsX, transform.position.y - extentsY, transform.position.z));
        vect4 = new Vector2(pos3.x, pos3.y);

        Vector3 pos4 = cam.WorldToScreenPoint(new Vector3(transform.position.x - extentsX, transform.position.y - extentsY, transform.position.z));
        vect5 = new Vector2(pos4.x, pos4.y);

        Vector3 pos5 = pos1;
        vect6 = new Vector2(pos5.x, pos5.y);

        // In lerp mode all five points start stacked on the top-left corner, and nothing is drawn
        // until Update moves them.
        if (lerp)
        {
            points[0] = new Vector2(vect2.x, vect2.y);
            points[1] = new Vector2(vect2.x, vect2.y);
            points[2] = new Vector2(vect2.x, vect2.y);
            points[3] = new Vector2(vect2.x, vect2.y);
            points[4] = new Vector2(vect2.x, vect2.y);

            myLine = new VectorLine(name, points, color, lineMaterial, width, LineType.Continuous, Joins.Weld);
        }
        else
        {
            // The points run top-left, top-right, bottom-right, bottom-left and back to top-left,
            // which closes the outline.
            points[0] = new Vector2(vect2.x, vect2.y);
            points[1] = new Vector2(vect3.x, vect3.y);
            points[2] = new Vector2(vect4.x, vect4.y);
            points[3] = new Vector2(vect5.x, vect5.y);
            points[4] = new Vector2(vect2.x, vect2.y);
            myLine = new VectorLine(name, points, color, lineMaterial, width, LineType.Continuous, Joins.Weld);
            myLine.Draw();
        }
        points = myLine.points2;

        startTime = Time.time;
        // The top edge's screen length is the distance LerpLine uses for every segment. For
        // example, 200 pixels at speed 100 completes in about 2 seconds.
        journeyLength = Vector2.Distance(points[0], vect3);
    }

    private void Update()
    {
        // Casting to int makes the sweep stop once the second point is within one pixel of the
        // top-right corner.
        if ((int)Vector2.Distance(points[1], vect3) != 0 && lerp)
        {
            LerpLine(points[1], vect3, 1);
            LerpLine(points[2], vect4, 2);
            LerpLine(points[3], vect5, 3);
            LerpLine(points[4], vect6, 4);
            GetComponent<MeshRenderer>().enabled = true;
        }

        if (points[4] == vect6)
        {
            complete = true;
        }
    }

    private void LerpLine(Vector2 start, Vector2 end, int arrayPosition)
    {
        float distCovered = (Time.time - startTime) * speed;
        float fracJourney = distCovered / journeyLength;
        // Each point lerps from the previous point's current position toward its own corner using
        // the same fraction. So each segment trails the one before it, and all the points reach
        // their corners when the fraction reaches 1.
        points[arrayPosition] = Vector2.Lerp(points[arrayPosition - 1], end, fracJourney);


        myLine.Resize(points);
        myLine.Draw();
    }
}
