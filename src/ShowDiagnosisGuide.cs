using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ShowDiagnosisGuide : MonoBehaviour 
{
    GameObject vectorCam;
    GameObject mainCamera;
    public GameObject DiagGuide;
    public LaserMovement laserMovement; 
    public bool onDiagnosisGuide;
    public float cameraMoveFactor = 3.43f;
    public float mainCameraMoveFactor;
    /// <summary>
    /// stores the original vector camera position
    /// </summary>
    Vector3 originalVectorCamPos;
    /// <summary>
    /// stores the original main cam position - this changes to fit with different screen formats
    /// because it is never read from the inspector - e.g. without this functionality the main
    /// camera is distored on ipads (original position x 0.43) 
    /// </summary>
    Vector3 originalMainCamPos;
    /// <summary>
    /// list that stores the objects that toggle the diagnosis guide - their onDiagnosisGuide
    /// flag is updated whenever the guide is shown or hidden.
    /// </summary>
    public List<ShowDiagnosisGuide> gameObjectsUsedToShowDiagnosisGuide;   
    float scaleHeight;

	// Use this for initialization
	void Start () 
    {
        mainCamera = GameObject.Find("Main Camera");
        
        originalMainCamPos = mainCamera.transform.localPosition;
        onDiagnosisGuide = false;

        scaleHeight = mainCamera.GetComponent<FixedCameraAspectRatio>().scaleHeight;

        // Narrower scale heights get a smaller vertical multiplier, and a scaleHeight of 0.94 or
        // more keeps the inspector value.
        if (scaleHeight < 0.80)
        {            
            cameraMoveFactor = 3.32F;            
        }            
        else if(scaleHeight < 0.90)
        {            
            cameraMoveFactor = 3.48F;            
        }
        else if (scaleHeight < 0.94)
        {
            cameraMoveFactor = 3.79F;
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
        //prevents null ref exception and force finding because object persists module switches for some reason
        if (!vectorCam)
        {
            vectorCam = GameObject.Find("VectorCam");
            originalVectorCamPos = vectorCam.transform.localPosition;
        }
    }

    /// <summary>
    /// This toggles the view: the first click moves both cameras to the guide and locks the laser,
    /// and the next click restores the stored positions and unlocks it.
    /// </summary>
    void OnMouseDown()
    {        
        if (!onDiagnosisGuide)
        {
            if(!DiagGuide.activeSelf)
                DiagGuide.SetActive(true);

            // The y value is multiplied from the current position and not from
            // originalVectorCamPos, so showing the guide twice without restoring would compound
            // the offset.
            vectorCam.transform.localPosition = new Vector3(vectorCam.transform.localPosition.x,
                vectorCam.transform.localPosition.y * cameraMoveFactor,
                vectorCam.transform.localPosition.z);

            vectorCam.camera.fieldOfView = 106;

            mainCamera.camera.orthographicSize = 5f;
            mainCamera.transform.localPosition = new Vector3(originalMainCamPos.x,
            originalMainCamPos.y * mainCameraMoveFactor,
                originalMainCamPos.z);

            //lock laser movement
            laserMovement.locked = true;

            // Every linked toggle has its flag updated so that the next click on any of them
            // performs the opposite action.
            foreach (ShowDiagnosisGuide gameObject in gameObjectsUsedToShowDiagnosisGuide)
            {
                gameObject.onDiagnosisGuide = true;
            }
        }
        else
        {
            vectorCam.transform.localPosition = originalVectorCamPos;

            vectorCam.camera.fieldOfView = 90;

            mainCamera.camera.orthographicSize = 3.759858F;

            mainCamera.transform.localPosition = originalMainCamPos;

            foreach (ShowDiagnosisGuide gameObject in gameObjectsUsedToShowDiagnosisGuide)
            {
                gameObject.onDiagnosisGuide = false;
            }
            // Unlocking is delayed by 0.1 seconds, likely so the same click does not also reach
            // the laser.
            StartCoroutine(UnlockRoboGUI());
        }
    }

    IEnumerator UnlockRoboGUI()
    {
        yield return new WaitForSeconds(.1f);
        laserMovement.locked = false;
    }
}
