using UnityEngine;
public class ShowDiseaseOnScreen : MonoBehaviour
{
    //script attached to the disease objects in the diagnosis guide drop down menu
    public int diseaseIndex;
    public NewDiseaseController diseases;

	// Use this for initialization
	void Start () 
    {		
	}
	
	// Update is called once per frame
	void Update () 
    {		
	}

    //calls the show disease info script to show the pictures and text pertaining to that disease
    public void OnMouseDown()
    {
        // The disease index chooses the entry that NewDiseaseController passes to NewShowDiseaseInfo.
        diseases.GetComponent<NewDiseaseController>().PassToShowDiseaseInfo(diseaseIndex);
    }
}
