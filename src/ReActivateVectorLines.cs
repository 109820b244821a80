/*
 * Gives other code one call that re-runs the public Start setup of whichever line-drawing
 * components sit on this GameObject.
 */
using UnityEngine;

public class ReActivateVectorLines : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void ReActivateVectors()
    {
        // Each component is checked on its own, so any subset may be present and missing ones are
        // skipped.
        if (GetComponent<VectrosityTests>())
        {
            GetComponent<VectrosityTests>().Start();
        }

        if (GetComponent<PulseLine>())
        {
            GetComponent<PulseLine>().Start();
        }

        if(GetComponent<DrawLine>())
        {
            GetComponent<DrawLine>().Start();
        }
    }
}
