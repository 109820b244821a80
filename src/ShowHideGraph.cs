using UnityEngine;

//this script is attached to the view graph button to show the disease information disease graph and to return to the 
//disease intro
public class ShowHideGraph : MonoBehaviour {

    public GameObject diseaseDetails;
    int graphIn;
    public ViewGraphBeforeProceeding viewGraph;

    //because this script is also attached to the ostro and breast scripts - treatmentRoom has to be set to false
    //in onmousedown treatment room is only checked if osteo boolean is true
    public bool treatmentRoom = true;

	// Use this for initialization
	void Start () 
    {
        graphIn = 1;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseDown()
    {        
        // The button's own label holds the state; showGraph(2) runs first to clear any graph
        // before the graph is shown.
        if (GetComponent<TextMesh>().text.ToLower() == "view graph")
        {
            diseaseDetails.GetComponent<ShowDiseaseInfo>().showGraph(2);
            diseaseDetails.GetComponent<ShowDiseaseInfo>().showGraph(1);
        }
        else
        {
            diseaseDetails.GetComponent<ShowDiseaseInfo>().showGraph(2);
        }

        //this view graph before proceeding script is a tutorial thing that makes the user look at the graph before allowing them
        //to carry on - this section tells the script in the disease fact note that they have seen the graph
        if (!treatmentRoom)
        {
            viewGraph.GraphSeen();
        }
    }
}
