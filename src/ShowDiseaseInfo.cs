using UnityEngine;
using System.Collections.Generic;

/// <summary>
//this script displays the selected disease information when a disease has been selected from the drop down in the diagnosis guide
//it sets the disease images and text when the pages loads and activates second objects as needed,
//if the disease has a graph associated with it this script also displays this
//the script also handles the text and images shown when opening the other diagnosis screens 
/// </summary>

public class ShowDiseaseInfo : MonoBehaviour
{
    public GameObject viewGraph;
    public GameObject graph;
    public GameObject graphText;
    public GameObject patientPic;
    public GameObject generalTips;
    public DiagGuideScannerMovement patientPicScanner;
    public GameObject legend;
    public GameObject firstInstruction;
    public GameObject lifestyleAdvice;
    public GameObject patientChat;
    public GameObject instructionDiagram;
    public GameObject instructionConsole;
    public GameObject osteoInfoPage;
    public GameObject breastInfoPage;
    public GameObject diabetesInfoPage;

    List<GameObject> patientPicVector = new List<GameObject>();
    List<GameObject> osteoVectors = new List<GameObject>();    
    List<GameObject> breastVectors = new List<GameObject>();
    List<GameObject> GuCancerVectors = new List<GameObject>();
    public List<GameObject> generalTipsVector = new List<GameObject>();
    
    private string prevDisease;
    private string currentDiseaseName;
    private Disease currentDisease;
    private InsertLineBreak insertLineBreak;
    public GameObject[] osteoGraphAnnotations;
    public GameObject[] osteoGraphPoints;
    public GameObject[] breastGraphAnnotations;
    public GameObject[] breastGraphPoints;
    public GameObject[] guCancerAnnotations;
    public GameObject FSCSquares;
    public WMG_Axis_Graph scatterPlot;
    public TextMesh atRiskLegendLabel;
    public bool treatmentRoom;
    public List<GameObject> graphVectors;

    void Awake()
    {
        insertLineBreak = GetComponent<InsertLineBreak>();

         // The starting value differs from any real intro, so the first disease selected always
         // refreshes the page.
         prevDisease = "x";

        viewGraph.SetActive(false);

        //sets up intiial view
        if (!treatmentRoom)
        {
            foreach (GameObject gameObject in osteoGraphAnnotations)
            {
                gameObject.SetActive(false);
            }

            foreach (GameObject gameObject in breastGraphAnnotations)
            {
                gameObject.SetActive(false);
            }

            foreach (GameObject gameObject in guCancerAnnotations)
            {
                gameObject.SetActive(false);
            }

            legend.SetActive(false);
            FSCSquares.SetActive(false);
            graph.SetActive(false);
        }
    }
	
	// Update is called once per frame
	void Update () 
    {       
        //this is setup for when the tutorial loads up the first time and the attack action overwrites the scene in the edit mode,
        //the game objects must be called due to a loss of reference
        if (generalTipsVector.Count != CoreValues.ValueManager.GetGeneralTipsVectors)
        {
            GameObject tip1 = GameObject.Find("Vector generalTips");
            GameObject tip2 = GameObject.Find("Vector generalTips2");

            generalTipsVector.Add(tip1);
            generalTipsVector.Add(tip2);
        }

        //if this is the tutorial - setup the diseases as one
        if (treatmentRoom && osteoVectors.Count < CoreValues.ValueManager.GetOsteoVectors && breastVectors.Count < CoreValues.ValueManager.GetBreastVectors
            && GuCancerVectors.Count < CoreValues.ValueManager.GetGuVectors && patientPicVector.Count < CoreValues.ValueManager.GetPatientPicVectors)
        {
            int i = 1;
            int j = 1;
            int k = 1; 

            while(osteoVectors.Count < CoreValues.ValueManager.GetOsteoVectors)
            {
                GameObject g = GameObject.Find("Vector graph" + i);
                osteoVectors.Add(g);
                g.SetActive(false);
                i++;  
            }

            while(breastVectors.Count < CoreValues.ValueManager.GetBreastVectors)
            {
                GameObject g = GameObject.Find("Vector breast" + j);
                breastVectors.Add(g);
                g.SetActive(false);
                j++;                         
            }

            while(GuCancerVectors.Count < CoreValues.ValueManager.GetGuVectors)
            {
                GameObject g = GameObject.Find("Vector gu" + k);
                GuCancerVectors.Add(g);
                g.SetActive(false);
                k++;            
            }

            // Two objects are added on each pass, so the loop condition assumes an even target
            // count.
            while (patientPicVector.Count < CoreValues.ValueManager.GetPatientPicVectors)
            {
                GameObject v = GameObject.Find("Vector picPatient");
                GameObject v2 = GameObject.Find("Vector legend");
                patientPicVector.Add(v);
                patientPicVector.Add(v2);
                v.SetActive(false);
                v2.SetActive(false);
            }

            patientPic.SetActive(false);
            legend.SetActive(false);
            graph.SetActive(false);
            FSCSquares.SetActive(false);
        }       
    }

    //function that always shows the graph information at the top of a diseases page - called from the drop down menu
    public void ShowDiseaseOnScreen(Disease e)
    {
        //if you have selected a disease and then want to select another one, if the graph is still showing
        //return to intro screen to avoid text overlapping 
        if (graph.activeInHierarchy && !treatmentRoom)
        {            
            showGraph(3);
        }
        
        //if this disease is different from the disease currently shown
        if (prevDisease != e.intro)
        {
            defaultView(true);

            insertLineBreak.cutOff = 70;
            graphText.GetComponent<TextMesh>().text = insertLineBreak.InsertLineBreaks(e.graphText);

            graphText.SetActive(false);
            graph.SetActive(false);
            patientPic.SetActive(false);
            legend.SetActive(false);
            viewGraph.SetActive(false);
            FSCSquares.SetActive(false);

            foreach (GameObject g in patientPicVector)
            {                
                g.SetActive(false);
            }            
            

            viewGraph.SetActive(false);

            //custom for gu cancer
            if (e.name.ToLower() == CoreValues.ValueManager.GET_GU_CANCERS)
            {
                FSCExample();
            }
            else if (currentDiseaseName == CoreValues.ValueManager.GET_GU_CANCERS)
            {
                DeActivateFSCExample();
            }           
           
            DeActivateGeneralTipsPage();
            DeActivateLifestyleAdvicePage();
            DeActivateOsteoInfoPage();
            DeActivateBreastInfoPage();
            DeActivatePatientChatInfoPage();

            //if the linky things are already on the pages don't re-initiliase them
            if (generalTipsVector.Count != 0)
            {
                HideInstructionDiagram();
            }

            //checks if the selected disease is General tips, lifestyle advice, patient chat or a disease with an info page
            //because they must behave slightly differently
            if (e.name.ToLower() == CoreValues.ValueManager.GET_GENERAL_TIPS)
            {
                ActivateGeneralTipsPage(e);
                ShowInstructionDiagram();
            }
            else if (e.name.ToLower() == CoreValues.ValueManager.GET_LIFESTYLE_ADVICE)
            {
                ActivateLifestyleAdvicePage(e);
                ShowInstructionDiagram();
            }
            else if (e.name.ToLower() == CoreValues.ValueManager.GET_PATIENT_CHAT)
            {
                ActivatePatientChatInfoPage(e);
                ShowInstructionDiagram();
            }
            else if (e.name.ToLower() == CoreValues.ValueManager.GET_OSTEOPOROSIS)
            {
                ActivateOsteoInfoPage(e);
                ShowInstructionDiagram();               
            }
            else if (e.name.ToLower() == CoreValues.ValueManager.GET_BREASTCANCER)
            {
                ActivateBreastInfoPage(e);
                ShowInstructionDiagram();
            }

            foreach (GameObject g in osteoVectors)
            {
                g.SetActive(false);
            }

            foreach (GameObject g in breastVectors)
            {
                g.SetActive(false);
            }

            // These fields are updated last so the checks above compare against the previous
            // disease.
            prevDisease = e.intro;
            currentDiseaseName = e.name.ToLower();
            currentDisease = e;
        }
    }

    //used to show the diseases graph only and hide the information pages
    public void showGraph(int i)
    {
        //shows the disease graph
        if (i == 1)
        {          
             defaultView(false);

            viewGraph.SetActive(true);
            viewGraph.GetComponent<TextMesh>().text = "Back to intro";

            graph.SetActive(true);
            graphText.SetActive(true);
            patientPic.SetActive(true);
            legend.SetActive(true);

            foreach (GameObject gameObject in patientPicVector)
            {
                gameObject.SetActive(true);
            }            

            //shows specific graphs and flips text
            if (currentDiseaseName.ToLower() == CoreValues.ValueManager.GET_OSTEOPOROSIS)
            {
                displayOsteoGraph();
                DeActivateOsteoInfoPage();
                HideInstructionDiagram();
            }
            else if (currentDiseaseName.ToLower() == CoreValues.ValueManager.GET_BREASTCANCER)
            {
                displayBreastGraph();
                DeActivateBreastInfoPage();
                HideInstructionDiagram();
            }            
        }
        //used to return to the intro screen with the disease facts and treatments
        else
        {
            // In the treatment room both graphs are torn down regardless of the current disease.
            if (treatmentRoom)
            {
                deActivateOsteoGraph();
                deActiveateBreastGraph();
                ShowInstructionDiagram();
            }else if (currentDiseaseName.ToLower() == CoreValues.ValueManager.GET_OSTEOPOROSIS)
            {
                deActivateOsteoGraph();
            }
            else if (currentDiseaseName.ToLower() == CoreValues.ValueManager.GET_BREASTCANCER)
            {
                deActiveateBreastGraph();                
            }

            if (currentDiseaseName.ToLower() == CoreValues.ValueManager.GET_OSTEOPOROSIS)
            {
                ActivateOsteoInfoPage(currentDisease);
            }
            else if (currentDiseaseName.ToLower() == CoreValues.ValueManager.GET_BREASTCANCER)
            {
                ActivateBreastInfoPage(currentDisease);
            }

            viewGraph.SetActive(false);
            graph.SetActive(false);
            graphText.SetActive(false);
            patientPic.SetActive(false);
            legend.SetActive(false);

            foreach (GameObject gameObject in patientPicVector)
            {
                gameObject.SetActive(false);
            }            
        }
    }

    //hides the view graph button
    void defaultView(bool setActive)
    {        
         viewGraph.SetActive(false);                
    }

    //when fsc is selected also set these images and annotations from fsc info
    void FSCExample()
    { 
        FSCSquares.SetActive(true);
        patientPic.SetActive(true);
        // patientPicVector is filled only by the treatment room's set-up in Update.
        if (patientPicVector.Count > 0) patientPicVector[0].SetActive(true);

        foreach (GameObject gameObject in guCancerAnnotations)
        {
            gameObject.SetActive(true);     
            if(gameObject.GetComponent<TreatmentRoomText>())
                gameObject.GetComponent<TreatmentRoomText>().Invoke("Intro", .000000000000001F);
        }

        foreach (GameObject gameObject in GuCancerVectors)
        {
            gameObject.SetActive(true);
        }
    }

    //when selecting a disease that doesn't use this info turn this off - called when fsc not selected
    void DeActivateFSCExample()
    {
        FSCSquares.SetActive(false);
        patientPic.SetActive(false);

        foreach (GameObject gameObject in guCancerAnnotations)
        {
            gameObject.SetActive(false);   
        }

        if (patientPicVector.Count > 0) patientPicVector[0].SetActive(false);

        // The gu vectors are found by name only while they are still active, so the list is filled
        // before they are hidden.
        if (GuCancerVectors.Count == 0)
        {
            for (int i = 1; i <= CoreValues.ValueManager.GetGuVectors; i++)
            {
                GameObject g = GameObject.Find("Vector gu" + i);
                GuCancerVectors.Add(g);
            }
        }

        foreach (GameObject gameObject in GuCancerVectors)
        {
            gameObject.SetActive(false);
        }
    }

    void displayOsteoGraph()
    {
        //turn breast off
        foreach (GameObject gameObject in breastGraphPoints)
        {
            gameObject.SetActive(false);
        }  
 
        //display osteo
        osteoGraphPoints[0].GetComponent<DiagGuideExamplePoints>().Animate();

        patientPicScanner.startOsteoMove = true;

        foreach (GameObject gameObject in osteoGraphAnnotations)
        {
            gameObject.SetActive(true);

            if(gameObject.GetComponent<TreatmentRoomText>())
                gameObject.GetComponent<TreatmentRoomText>().Invoke("Intro", .000000000000001F); 
        }
        
        foreach (GameObject gameObject in osteoVectors)
        {
            gameObject.SetActive(true);
        }

        atRiskLegendLabel.color = Color.red;
    }
    
    //deactivate the graph
    void deActivateOsteoGraph()
    {
        // Breast points hidden by displayOsteoGraph are re-enabled here so the other graph can use
        // them.
        foreach (GameObject gameObject in breastGraphPoints)
        {
            gameObject.SetActive(true);
        }

        //a sequence stops playing when the object is deactivated
        foreach (GameObject gameObject in osteoGraphPoints)
        {
            gameObject.GetComponent<DiagGuideExamplePoints>().Reset();
        }       
       
        patientPicScanner.startOsteoMove = false;
        
        // Objects are looked up by name before they are deactivated, because Find skips inactive
        // objects.
        if(osteoVectors.Count == 0)
        {
            for (int i = 1; i <= CoreValues.ValueManager.GetOsteoVectors; i++)
            {
                GameObject g = GameObject.Find("Vector graph" + i);
                osteoVectors.Add(g);
            }
        }
        
        foreach (GameObject gameObject in osteoVectors)
        {
            gameObject.SetActive(false);
        }

        foreach (GameObject gameObject in osteoGraphAnnotations)
        {
            gameObject.SetActive(false);
        }         
    }

    void displayBreastGraph()
    {
        //turn osteo off
        foreach (GameObject gameObject in osteoGraphPoints)
        {
            gameObject.SetActive(false);
        }
        //display breast 
        breastGraphPoints[0].GetComponent<DiagGuideExamplePoints>().Animate();

        patientPicScanner.startBreastMove = true;

        foreach (GameObject gameObject in breastGraphAnnotations)
        {
            gameObject.SetActive(true);

            if (gameObject.GetComponent<TreatmentRoomText>())
                gameObject.GetComponent<TreatmentRoomText>().Invoke("Intro", .000000000000001F); 
        }

        foreach (GameObject gameObject in breastVectors)
        {
            gameObject.SetActive(true);
        }

        // The Color channels are in the 0 to 1 range, so values above 1 clamp when rendered.
        atRiskLegendLabel.color = new Color(251, 0, 255);
    }

    //as above
    void deActiveateBreastGraph()
    {
        foreach (GameObject gameObject in osteoGraphPoints)
        {
            gameObject.SetActive(true);
        }
        //a sequence stops playing when the object is deactivated
        foreach (GameObject gameObject in breastGraphPoints)
        {
            gameObject.GetComponent<DiagGuideExamplePoints>().Reset();
        }
        
        patientPicScanner.startBreastMove = false;

        if(breastVectors.Count == 0)
        {
            for (int i = 1; i <= CoreValues.ValueManager.GetBreastVectors; i++)
            {
                GameObject g = GameObject.Find("Vector breast" + i);
                breastVectors.Add(g);
            }
        }

        foreach (GameObject gameObject in breastVectors)
        {
            gameObject.SetActive(false);
        }

        foreach (GameObject gameObject in breastGraphAnnotations)
        {
            gameObject.SetActive(false);
        }
    }

    //general tips
    void ActivateGeneralTipsPage(Disease e)
    {
        generalTips.SetActive(true);
        generalTips.GetComponent<PassDiseaseTextToObjects>().AddTextToObjects(e);
        generalTips.GetComponent<PassDiseaseTextToObjects>().InitiateDefaultView();
    }

    void DeActivateGeneralTipsPage()
    {
        generalTips.SetActive(false);
    }

    //lifestyle advice - you need to be on a general tips page to see the link text
    void ActivateLifestyleAdvicePage(Disease e)
    {
        lifestyleAdvice.SetActive(true);
        lifestyleAdvice.GetComponent<PassDiseaseTextToObjects>().AddTextToObjects(e);
        lifestyleAdvice.GetComponent<PassDiseaseTextToObjects>().InitiateDefaultView();

        generalTips.SetActive(false);

        foreach (GameObject gameObject in generalTipsVector)
        {
            gameObject.SetActive(true);
        }
    }

    void DeActivateLifestyleAdvicePage()
    {
        lifestyleAdvice.SetActive(false);
    }

    void ShowInstructionDiagram()
    {
        instructionDiagram.SetActive(true);
        instructionConsole.SetActive(true);

        foreach (GameObject gameObject in generalTipsVector)
        {
            gameObject.SetActive(true);
        }
    }

    void HideInstructionDiagram()
    {
        instructionDiagram.SetActive(false);
        instructionConsole.SetActive(false);

        foreach (GameObject gameObject in generalTipsVector)
        {
            gameObject.SetActive(false);
        }
    }

    void ActivateOsteoInfoPage(Disease e)
    {
        osteoInfoPage.SetActive(true);
        osteoInfoPage.GetComponent<PassDiseaseTextToObjects>().AddTextToObjects(e);
        osteoInfoPage.GetComponent<PassDiseaseTextToObjects>().InitiateDefaultView();

        //for linky bit as well
        generalTips.SetActive(false);

        foreach (GameObject gameObject in generalTipsVector)
        {
            gameObject.SetActive(true);
        }
    }

    void DeActivateOsteoInfoPage()
    {
        osteoInfoPage.SetActive(false);
    }
    void ActivateBreastInfoPage(Disease e)
    {
        breastInfoPage.SetActive(true);
        breastInfoPage.GetComponent<PassDiseaseTextToObjects>().AddTextToObjects(e);
        breastInfoPage.GetComponent<PassDiseaseTextToObjects>().InitiateDefaultView();

        generalTips.SetActive(false);

        foreach (GameObject gameObject in generalTipsVector)
        {
            gameObject.SetActive(true);
        }
    }

    void DeActivateBreastInfoPage()
    {
        breastInfoPage.SetActive(false);
    }  

    void ActivatePatientChatInfoPage(Disease e)
    {
        patientChat.SetActive(true);
        patientChat.GetComponent<PassDiseaseTextToObjects>().AddTextToObjects(e);
        patientChat.GetComponent<PassDiseaseTextToObjects>().InitiateDefaultView();

        generalTips.SetActive(false);

        foreach (GameObject gameObject in generalTipsVector)
        {
            gameObject.SetActive(true);
        }
    }

    void DeActivatePatientChatInfoPage()
    {
        patientChat.SetActive(false);
    }  
}
