/*
 * Fills the diagnosis guide panel for one Disease passed in from NewDiseaseController. The
 * lowercased disease name is compared with CoreValues name constants to pick the picture set, the
 * button captions, the text box size, and whether a point graph, an FSC example or neither is
 * shown. The text goes into three NewCaptureDiseaseText tabs: background, diagnosis and treatment.
 * The tab then shown is the highlighted one where it has text; otherwise a fallback tab is shown
 * and clicked so that its highlight matches.
 */
using UnityEngine;
using System;

public class NewShowDiseaseInfo : MonoBehaviour {
	
	public NewCaptureDiseaseText background;
	public NewCaptureDiseaseText diagnosis;
	public NewCaptureDiseaseText treatment;
	
	public GameObject[] diabetesAnnotations;
	public GameObject[] osteoAnnotations;
	public GameObject[] breastAnnotations;
	public GameObject[] GUCancerAnnotations;
	public GameObject[] HIVAnnotations;
	
	public WMG_Series graphPoints;
	/// <summary>
	/// Each loop in ShowHideFSC indexes both FSCExamples and FSCHIVExamples with the same i, so the
	/// two arrays need equal lengths to avoid an index error.
	/// </summary>
	public FSCdiagGuideExample[] FSCExamples;
	public FSCDiagGuideExHIV[] FSCHIVExamples;
	
	public GameObject graph;
	public GameObject fSC;
	
	public GameObject patientChatTable;
	
	//Textbox Positioning
	public RectTransform diseaseText;
	public float smallTextBoxPosY;
	public float smallTextBoxHeight;
	/// <summary>
	/// Only Y and height differ between the two text box layouts. X and width are fixed here, and
	/// TEXTBOXPOSZ is never assigned, so Z stays 0.
	/// </summary>
	private float TEXTBOXPOSX = -10.0f;
	private float TEXTBOXPOSZ;
	private float TEXTBOXWIDTH = 716.0f;
	public float largeTextBoxPosY;
	public float largeTextBoxHeight;
	
	
	//Animation
	public RuntimeAnimatorController[] LifestyleAdviceDiagrams;
	public RuntimeAnimatorController[] OsteoAdviceDiagrams;
	public RuntimeAnimatorController[] BreastAdviceDiagrams;
	public RuntimeAnimatorController[] GuCancersAdviceDiagrams;
	public RuntimeAnimatorController[] HIVAdviceDiagrams;
	public RuntimeAnimatorController[] DiabetesAdviceDiagrams;
	public RuntimeAnimatorController[] GeneralHelpDiagrams;
	
	private int level;
	
	void Start() {
		level = GameObject.Find("Player Stats").GetComponent<PlayerStats>().level;
	}
	
	public void ShowDiseaseOnScreen(Disease disease, int index) {
		
		// The name is lowercased before every comparison, so a CoreValues constant matches only if
		// it is lowercase too.
		ShowCorrectDisplay(CheckTextBoxExtend(disease.name.ToLower()), CheckShowFSC(disease.name.ToLower()), disease.name.ToLower());
		
		DisplayCorrectButtonNames(disease.name.ToLower());
		
		RuntimeAnimatorController[] diagramPictures = ChooseDiseasePictures(disease.name.ToLower());
		
		// diagramPictures needs at least three entries: 0 for background, 1 for diagnosis and 2
		// for treatment.
		background.SetDiseaseInfo(disease.intro, diagramPictures[0], index);
		
		String treatments = GetAndFormatTreatmentInfo(disease);
		
		// Graph text of fewer than three characters is replaced by a single space instead of being
		// added after a blank line.
		String graphText = disease.graphText.Length > 2 ? "\n\n" + disease.graphText : " ";
		
		bool treatmentEmpty = false;
		
		// Each treatment ends in "\n\n". An empty list gives length 0 and locks the tab, while one
		// treatment "Rest" gives "Rest\n\n", length 6, and unlocks it.
		if(treatments.Length < 5) {
			treatment.Lock();
			treatmentEmpty = true;
		} else {
			treatment.Unlock();
			treatment.SetDiseaseInfo(treatments, diagramPictures[2], index);
		}
		
		bool diagnosisEmpty = false;
		
		// The diagnosis lock depends on treatmentInfo alone, but its text combines treatmentInfo,
		// the graph text and the formatted treatments.
		if(disease.treatmentInfo.Length < 5) {
			diagnosis.Lock();
			diagnosisEmpty = true;
		} else {
			diagnosis.Unlock();
			diagnosis.SetDiseaseInfo(disease.treatmentInfo + graphText + "\n\n" + treatments, diagramPictures[1], index);
		}

		// Background is never locked here, so a highlighted background is shown first. Diagnosis
		// and treatment are shown only when highlighted and not empty. Otherwise the fallback
		// shows and clicks background when treatment is empty, or diagnosis when it is not, so the
		// highlight follows the shown tab on the next call.
		if(background.gameObject.GetComponent<NewHighlightDiagButton>().IsHighlighted()) {
			background.ShowDiseaseInfo();
		} else if(diagnosis.gameObject.GetComponent<NewHighlightDiagButton>().IsHighlighted() && ! diagnosisEmpty) {
			diagnosis.ShowDiseaseInfo();
		} else if(treatment.gameObject.GetComponent<NewHighlightDiagButton>().IsHighlighted() && ! treatmentEmpty) {
			treatment.ShowDiseaseInfo();
		} else if(treatmentEmpty) {
			background.ShowDiseaseInfo();
			background.gameObject.GetComponent<NewHighlightDiagButton>().OnClick();
		} else {
			diagnosis.ShowDiseaseInfo();
			diagnosis.gameObject.GetComponent<NewHighlightDiagButton>().OnClick();
		}
	}
	
	/// <summary>
	/// Any name without its own set gets GeneralHelpDiagrams.
	/// </summary>
	private RuntimeAnimatorController[] ChooseDiseasePictures(string disease) {
		if(disease == CoreValues.ValueManager.GET_LIFESTYLE_ADVICE) {
			return LifestyleAdviceDiagrams;
		} else if(disease == CoreValues.ValueManager.GET_OSTEOPOROSIS) {
			return OsteoAdviceDiagrams;
		} else if(disease == CoreValues.ValueManager.GET_BREASTCANCER) {
			return BreastAdviceDiagrams;	
		} else if(disease == CoreValues.ValueManager.GET_GU_CANCERS) {
			return GuCancersAdviceDiagrams;	
		} else if(disease == CoreValues.ValueManager.GET_HIV) {
			return HIVAdviceDiagrams;	
		} else if(disease == CoreValues.ValueManager.GET_DIABETES) {
			return DiabetesAdviceDiagrams;
		} else {
			return GeneralHelpDiagrams;	
		} 
	}
	
	private void DisplayCorrectButtonNames(string name) {
		// General tips gets help captions on all three tabs, and every other name gets disease
		// captions.
		if(name == CoreValues.ValueManager.GET_GENERAL_TIPS) {
			background.ChangeButtonTextForHelp();
			diagnosis.ChangeButtonTextForHelp();
			treatment.ChangeButtonTextForHelp();
		} else {
			background.ChangeButtonTextForDisease();
			diagnosis.ChangeButtonTextForDisease();
			treatment.ChangeButtonTextForDisease();	
		}
	}
	
	private bool CheckTextBoxExtend(string name) {
		// In ShowCorrectDisplay, true both enlarges the text box and hides the point graph.
		if(name == CoreValues.ValueManager.GET_GENERAL_TIPS || name == CoreValues.ValueManager.GET_LIFESTYLE_ADVICE) {
			return true;	
		}
		
		return false;
	}
	
	private bool CheckShowFSC(string name) {
		// In ShowCorrectDisplay, true shows an FSC example in place of the point graph.
		if(name == CoreValues.ValueManager.GET_GU_CANCERS || name == CoreValues.ValueManager.GET_HIV) {
			return true;	
		}
		return false;
	}
	
	//function for passing decisions about what to show and where
	private void ShowCorrectDisplay(bool extendText, bool ShowFSC, string diseaseName) {
		
		//Hide patient background chats
		patientChatTable.SetActive(false);
		
		//Extend or shrink background text box
		ExtendTextDisplay(extendText);
		
		//Hide all graph annotations
		deActivateAllGraphAnnotations();
		
		//Hide or show FSC example graph
		ShowHideFSC(ShowFSC, diseaseName);
		
		//Hide or show correct graph
		if(!extendText && !ShowFSC) {
			// Annotations were all hidden just before this step, so only the set turned on below
			// for this name stays visible.
			ShowHideGraph(true, diseaseName);
		} 
		else {
			// diseaseName is not used when hiding.
			ShowHideGraph(false, " ");
		}
	}
	
	//Extends box within diagnosis guide to accommodate possibly larger text (e.g. general tips and lifestyle advice)
	private void ExtendTextDisplay(bool shouldExtend) {
		
		//Extend text box
		if(shouldExtend) {
			diseaseText.localPosition = new Vector3(TEXTBOXPOSX, largeTextBoxPosY, TEXTBOXPOSZ);
			diseaseText.sizeDelta = new Vector2(TEXTBOXWIDTH, largeTextBoxHeight);
		} 
		//Shrink text box
		else {
			diseaseText.localPosition = new Vector3(TEXTBOXPOSX, smallTextBoxPosY, TEXTBOXPOSZ);
			diseaseText.sizeDelta = new Vector2(TEXTBOXWIDTH, smallTextBoxHeight);	
		}
	}
	
	//Shows or hides correct FSC example 
	private void ShowHideFSC(bool shouldShow, string diseaseName) {
		
		// When false, the FSC object is hidden. CheckShowFSC returns true only for the two names
		// handled below.
		if(shouldShow) {
			if(diseaseName == CoreValues.ValueManager.GET_GU_CANCERS) {
				fSC.SetActive(true);
				
				//Remove any FSC HIV Animation of waypoints
				for(int i = 0; i < FSCExamples.Length; i++) {
					// Resets the HIV example at the same index before starting the GU example's
					// delayed run.
					FSCHIVExamples[i].Reset();
					FSCExamples[i].BeginExampleDelay();
				}
				
				//Show graph annotations
				ActivateGUCancerAnnotations();
				
			} else if(diseaseName == CoreValues.ValueManager.GET_HIV) {
				
				fSC.SetActive(true);
				
				//Remove any FSC Urinary Animation of waypoints
				for(int i = 0; i < FSCHIVExamples.Length; i++) {
					// Resets the GU example at the same index before starting the HIV example's
					// delayed run.
					FSCExamples[i].Reset();
					FSCHIVExamples[i].BeginExampleDelay();
				}
				
				//Show graph annotations
				ActivateHIVAnnotations();
			}
		} else {
			fSC.SetActive(false);
		}
	}
	
	//Shows or hides correct graph 
	private void ShowHideGraph(bool shouldShow, string diseaseName) {
		if(shouldShow) {
			
			graph.SetActive(true);
			graphPoints.gameObject.SetActive(true);
			// Cleared first so that points from the previous disease do not carry over.
			graphPoints.pointValues.Clear();
			
			//Shows graph that corresponds to selection
			if(diseaseName == CoreValues.ValueManager.GET_OSTEOPOROSIS){
				// Osteoporosis, diabetes and breast cancer each copy in their own points, colour
				// and annotations. Any other name leaves the graph visible with an empty series.
				for(int i = 0; i < CoreValues.ValueManager.Get_diagGuideOsteoPoints.Length; i++) {
					graphPoints.pointValues.Add(CoreValues.ValueManager.Get_diagGuideOsteoPoints[i]);
				}
				graphPoints.pointColor = CoreValues.ValueManager.Get_osteoPointsColor;
				ActivateOsteoAnnotations();
			} else if(diseaseName == CoreValues.ValueManager.GET_DIABETES) { //Diabetes advice or Diabetes
				for(int i = 0; i < CoreValues.ValueManager.Get_diagGuideDiabetesPoints.Length; i++) {
					graphPoints.pointValues.Add(CoreValues.ValueManager.Get_diagGuideDiabetesPoints[i]);
				}
				graphPoints.pointColor = CoreValues.ValueManager.Get_diabetesPointsColor;
				ActivateDiabetesAnnotations();
			} else if(diseaseName == CoreValues.ValueManager.GET_BREASTCANCER) { //Breast Advice or Breast Cancer
				for(int i = 0; i < CoreValues.ValueManager.Get_diagGuideBreastPoints.Length; i++) {
					graphPoints.pointValues.Add(CoreValues.ValueManager.Get_diagGuideBreastPoints[i]);
				}
				graphPoints.pointColor = CoreValues.ValueManager.Get_breastPointsColor;
				ActivateBreastCancerAnnotations();
			} 
			
			//Updates points with correct colour (works in combination with custom version of WMG script)
			graphPoints.UpdatePointColor();
		} 
		//Graph not required so hide
		else {
			graph.SetActive(false);	
		}
	}
	

	/// <summary>
	/// Each alert method forwards to the matching tab.
	/// </summary>
	public void BackgroundButtonAlert() {
		background.ActivateAlert();
	}

	public void TreatmentAlert() {
		treatment.ActivateAlert();
	}
	
	public void DiagnosisAlert() {
		diagnosis.ActivateAlert();
	}
	
	//Hides all annotations on graph
	public void deActivateAllGraphAnnotations() {
		
		// ShowCorrectDisplay calls this before any set is turned on, so annotations from an
		// earlier disease are cleared.
		for(int i = 0; i < osteoAnnotations.Length; i++) {
			osteoAnnotations[i].SetActive(false);
		}
		
		for(int i = 0; i < diabetesAnnotations.Length; i++) {
			diabetesAnnotations[i].SetActive(false);
		}
		
		for(int i = 0; i < breastAnnotations.Length; i++) {
			breastAnnotations[i].SetActive(false);
		}
		
		for(int i = 0; i < GUCancerAnnotations.Length; i++) {
			GUCancerAnnotations[i].SetActive(false);
		}
		
		for(int i = 0; i < HIVAnnotations.Length; i++) {
			HIVAnnotations[i].SetActive(false);
		}
	}
	
	private void ActivateDiabetesAnnotations() {
		
		for(int i = 0; i < diabetesAnnotations.Length; i++) {
			diabetesAnnotations[i].SetActive(true);
		}
	}
	
	private void ActivateOsteoAnnotations() {
		
		for(int i = 0; i < osteoAnnotations.Length; i++) {
			osteoAnnotations[i].SetActive(true);
		}
	}
	
	private void ActivateBreastCancerAnnotations() {
		
		for(int i = 0; i < breastAnnotations.Length; i++) {
			breastAnnotations[i].SetActive(true);
		}
	}
	
	private void ActivateGUCancerAnnotations() {
		
		for(int i = 0; i < GUCancerAnnotations.Length; i++) {
			GUCancerAnnotations[i].SetActive(true);
		}
	}
	
	private void ActivateHIVAnnotations() {
		
		for(int i = 0; i < HIVAnnotations.Length; i++) {
			HIVAnnotations[i].SetActive(true);
		}
	}
	
	public String GetAndFormatTreatmentInfo(Disease disease) {
	
		string treatment = string.Empty;
		
		// Each treatment is followed by a blank line, including the last: ["A","B"] gives
		// "A\n\nB\n\n", and no treatments give an empty string.
		for(int i = 0; i < disease.treatments.Count; i++) {
			treatment += disease.treatments[i] + "\n\n";
		}
		
		return treatment;
	}
	
	public void setChatTableActive() {
		// The small text box layout leaves room for the chat table.
		ExtendTextDisplay(false);
		patientChatTable.SetActive(true);
	}
	
	public void RemoveChatTable() {
		// This returns to the large layout whichever disease is currently shown.
		ExtendTextDisplay(true);
		patientChatTable.SetActive(false);
	}
}
