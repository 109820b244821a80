/*
 * Draws a screen-space Vectrosity line that grows from this object towards a target over time.
 * Start turns the object's top or bottom edge and the chosen edge of target into screen points,
 * then creates a two-point line with both points at the start and records when growth began.
 * Update then moves the second point towards the end each frame through LerpLine until it is
 * within a pixel.
 */
using UnityEngine;
using Vectrosity;

public class DrawLine : MonoBehaviour {
    
    public VectorLine myLine;
    private Bounds bounds;
    private float startTime;
    private float journeyLength;

    public Material lineMaterial;
    public float speed = 0.5f;
    public Color color;
    public string name = "default";
    public float width;
    private Vector2[] points;
    private Vector2 start;
    private Vector2 end;
    private float scaleX;
    private float scaleY;

    public GameObject target;
    public bool topSide;
    public bool leftSide;
    public bool bottom;
    public bool originPosTop;
    public bool originPosRight;

    private Camera camera;

    public void Start() {
        camera = GameObject.Find("Main Camera").GetComponent<Camera>();

        scaleX = transform.localScale.x;
        scaleY = transform.localScale.y;

        if (GetComponent<MeshFilter>()) {
            Mesh mesh = GetComponent<MeshFilter>().mesh;
            bounds = mesh.bounds;
        
            // Half-size in world units is the mesh extents times localScale, e.g. extents 0.5 and
            // scale 4 put the edge 2 units from the centre.
            float extentsX = scaleX * bounds.extents.x;
            float extentsY = scaleY * bounds.extents.y;

            if (originPosTop == true) {
                Vector3 topPoint = camera.WorldToScreenPoint(new Vector3(transform.position.x, transform.position.y + extentsY, transform.position.z));
                start = new Vector2(topPoint.x, topPoint.y);
            }
            else {
                Vector3 bottomPoint = camera.WorldToScreenPoint(new Vector3(transform.position.x, transform.position.y - extentsY, transform.position.z));
                start = new Vector2(bottomPoint.x, bottomPoint.y);
            }
        }
        else {
            // Without a mesh, the line starts at the object's centre.
            Vector3 startPt = camera.WorldToScreenPoint(new Vector3(transform.position.x, transform.position.y, transform.position.z));
            start = new Vector2(startPt.x, startPt.y);
        }

        points = new Vector2[2];
        points[0] = start;
        points[1] = start;

        myLine = new VectorLine(name, points, color, lineMaterial, width, LineType.Continuous, Joins.Weld);
        points = myLine.points2;
        // target must have a MeshFilter.
        end = findEndVector(target);
        
        startTime = Time.time;
        // journeyLength is measured in pixels, so speed is in pixels per second.
        journeyLength = Vector2.Distance(start, end);
    }

    void Update() {
        // if points are diff to end, continously call lerp
        if ((int)Vector2.Distance(points[1], end) != 0) {
            LerpLine(points[0], end, 1);
        }
    }

    void LerpLine(Vector2 start, Vector2 end, int arrayPosition) {
        // Progress follows elapsed time, e.g. speed 50 over a 200-pixel line gives a fraction of
        // 0.5 after 2 s. Vector2.Lerp clamps the fraction at 1, so the point lands on end and
        // Update stops.
        float distanceCovered = (Time.time - startTime) * speed;
        float fracJourney = distanceCovered / journeyLength;
        points[arrayPosition] = Vector2.Lerp(points[arrayPosition - 1], end, fracJourney);
        myLine.Resize(points);
        myLine.Draw();
    }
           
    /// <summary>
    /// Uses the target's top centre if topSide is set, else its left middle if leftSide is set,
    /// otherwise its bottom centre.
    /// </summary>
    Vector2 findEndVector(GameObject target) {
        Mesh mesh = target.GetComponent<MeshFilter>().mesh;
        scaleX = target.transform.localScale.x;
        scaleY = target.transform.localScale.y;

        bounds = mesh.bounds;
        
        float extentsX = scaleX * bounds.extents.x;
        float extentsY = scaleY * bounds.extents.y;

        if(topSide == true){
            // center top of target
            Vector3 endPoint = camera.WorldToScreenPoint(new Vector3(target.transform.position.x, target.transform.position.y + extentsY, target.transform.position.z));
            return new Vector2(endPoint.x, endPoint.y);
        }
        else if(leftSide == true){
            Vector3 endPoint = camera.WorldToScreenPoint(new Vector3(target.transform.position.x - extentsX, target.transform.position.y, target.transform.position.z));
            return new Vector2(endPoint.x, endPoint.y);
        }
        else{
            Vector3 endPoint = camera.WorldToScreenPoint(new Vector3(target.transform.position.x, target.transform.position.y - extentsY, target.transform.position.z));
            return new Vector2(endPoint.x, endPoint.y);
        }
    }
}
