using UnityEngine;

public class ClickToRemoveEmailWarningBox : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Space and a mouse click both close the warning box, found on the main camera.
		if (Input.GetKeyDown(KeyCode.Space))
		{
			GameObject.Find("Main Camera").GetComponent<WarningBox>().DeactivateOnClick();
		}
	}
	
	void OnMouseDown()
	{
		GameObject.Find("Main Camera").GetComponent<WarningBox>().DeactivateOnClick();
	}
}
