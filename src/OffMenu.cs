using UnityEngine;

/// <summary>
/// Any left click hides the UI and space shows it again; both in one frame end with it shown.
/// </summary>
public class OffMenu : MonoBehaviour {
    public GameObject UI;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if(Input.GetMouseButtonDown(0))
        {
            UI.SetActive(false);
        }
        if (Input.GetKeyDown("space"))
        {
            UI.SetActive(true);
        }
	}
}
