using UnityEngine;
using System.Collections;

/// <summary>
/// Toggles between the treatment room and the diagnosis guide by swapping cameras, moving VectorCam
/// and locking the laser GUI.
/// </summary>
public class NewShowDiagGuideInTreatmentRoom : MonoBehaviour {
	
	//fields
	private GameObject vectorCam;
	public GameObject DiagGuide;
	public GameObject chat;
	/// <summary>
	/// Scales VectorCam's local y when opening the guide; a y of 2 becomes 6.86.
	/// </summary>
	public float cameraMoveFactor = 3.43f;
	public int level;
	public LaserMovement laserMovement;
	public bool onDiagnosisGuide;
	private Vector3 originalVectorCamPos;
	private Vector3 originalMainCamPos;
	public Camera diagCamera;
	public Camera mainCamera;
	private float scaleHeight;
	
	void Start () {
		level = GameObject.Find("Player Stats").GetComponent<PlayerStats>().level;
		onDiagnosisGuide = false;
	}
	
	void Update() {
		// VectorCam is looked up each frame until found; its first position is kept as the home
		// position.
		if(vectorCam == null) {
			vectorCam = GameObject.Find("VectorCam");
			if(vectorCam != null) originalVectorCamPos = vectorCam.transform.localPosition;
		}
	}
	
	public void OnMouseDown() {
		
		// Each click flips the view; onDiagnosisGuide records which one is live.
		if(! onDiagnosisGuide) {

			//Close the chat panel if it is open
			if(chat.GetComponent<ChatPanelControl>().openChat) {
				chat.GetComponent<ChatPanelControl>().OpenAndShutChat();
			}
			
			//Turn on diagnosis camera and turn off main camera
			diagCamera.gameObject.SetActive(true);
			mainCamera.gameObject.SetActive(false);
			
			//Move the camera to the correct position to display the diagnosis guide
			vectorCam.transform.localPosition = new Vector3(vectorCam.transform.localPosition.x, vectorCam.transform.localPosition.y * cameraMoveFactor, vectorCam.transform.localPosition.z);
			
			//Change the camera's field of view to match the diagnosis guide
			vectorCam.camera.fieldOfView = 106.0f;
			
			//Lock the ability to move the robo GUI when on diagnosis guide
			laserMovement.locked = true;
			
			//Turn on the diagnosis guide
			if(! DiagGuide.activeSelf)
				DiagGuide.SetActive(true);
			
			onDiagnosisGuide = true;
			
		} else {
			
			//Close the chat panel if it is open
			if(chat.GetComponent<ChatPanelControl>().openChat) {
				chat.GetComponent<ChatPanelControl>().OpenAndShutChat();
			}
			
			//Move the camera back to the original position
			vectorCam.transform.localPosition = originalVectorCamPos;
			
			//Reset the field of view to its original level
			vectorCam.camera.fieldOfView = 90.0f;
			
			if(DiagGuide.activeSelf)
				DiagGuide.SetActive(false);
			
			//Turn off the diagnosis camera and turn on the main camera
			diagCamera.gameObject.SetActive(false);
			mainCamera.gameObject.SetActive(true);
			
			onDiagnosisGuide = false;
			
			//Reshow the chat icon if it was hidden
			chat.SetActive(true);
			
			// The laser GUI stays locked for 0.1 s after returning to the room.
			StartCoroutine(UnlockRoboGUI());
		}
	}
	
	IEnumerator UnlockRoboGUI() {
		yield return new WaitForSeconds(0.1f);
		laserMovement.locked = false;
	}
	
}
