/*
 * Destroys the VectorLine held by each of three line components on this object, skipping any
 * component that is absent.
 */
using UnityEngine;
using Vectrosity;

public class DestroyVectorLine : MonoBehaviour {

    private VectorLine pulseLine;
    private VectorLine drawLine;
    private VectorLine vectrosityLine;

    void Awake() {
    }

    void Update() {
    }

    public void destroyLines() {
        if (gameObject.GetComponent<VectrosityTests>()) {
            vectrosityLine = gameObject.GetComponent<VectrosityTests>().myLine;
            // The ref clears only this class's field; the component's own myLine still holds its
            // reference.
            VectorLine.Destroy(ref vectrosityLine);
        }

        if (gameObject.GetComponent<PulseLine>()) {
            pulseLine = gameObject.GetComponent<PulseLine>().myLine;
            VectorLine.Destroy(ref pulseLine);
        }

        if (gameObject.GetComponent<DrawLine>()) {
            drawLine = gameObject.GetComponent<DrawLine>().myLine;
            VectorLine.Destroy(ref drawLine);
        }
    }
}
