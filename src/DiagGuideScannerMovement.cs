using UnityEngine;

/// <summary>
/// The scanner over the old guide's example patient picture: while startOsteoMove or
/// startBreastMove is set it sweeps at speed toward osteoEnd or breastEnd (local positions), and
/// when both are cleared it is back where it started.
/// </summary>
public class DiagGuideScannerMovement : MonoBehaviour
{
    public bool startOsteoMove;
    public bool startBreastMove;
    public Vector3 osteoEnd;
    public Vector3 breastEnd;
    public float speed;

    private Vector3 startPosition;

    void Awake()
    {
        startPosition = transform.localPosition;
    }

    void Update()
    {
        if (startOsteoMove)
        {
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, osteoEnd, speed * Time.deltaTime);
        }
        else if (startBreastMove)
        {
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, breastEnd, speed * Time.deltaTime);
        }
        else
        {
            transform.localPosition = startPosition;
        }
    }
}
