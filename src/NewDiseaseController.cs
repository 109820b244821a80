/*
 * Builds the disease list for the current level and wires it to the on-screen slots. Start reads
 * the level, loads the text resource Diseases/<level>, turns each extracted line into a Disease,
 * marks flagged slots, labels the slots and locks the unused ones. After a short wait it opens a
 * starting entry through NewShowDiseaseInfo.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using TextFiles;

public class NewDiseaseController : MonoBehaviour {
	
	public List<Disease> diseaseList = new List<Disease>();
	public List<GameObject> displayObjects = new List<GameObject>();
	public GameObject[] diseases;
	public List<GameObject> buttons;
	/// <summary>
	/// Slot indexes that should flash for this level, filled by CheckIfNewItem.
	/// </summary>
	private List<int> newItems = new List<int>();
	private int level;
	public bool treatmentRoom;
	
	private NewShowDiseaseInfo showDiseaseInfo;
	
	void Start() {
		
		showDiseaseInfo = GetComponent<NewShowDiseaseInfo>();
		level = treatmentRoom ? GameObject.Find("Diagnosis Guide").GetComponent<NewShowDiagGuideInTreatmentRoom>().level : GameObject.Find("Player Stats").GetComponent<PlayerStats>().level;
		
		TextAsset tex = Resources.Load("Diseases/" + level.ToString()) as TextAsset;
		
		List<string> textArray = TextManager.ExtractTextFromFile(tex);
		
		// Must run before ShowDiseaseList, which reads newItems.
		CheckIfNewItem();
		CreateDiseaseList(ref diseaseList, textArray);
		ShowDiseaseList();
		Screen.showCursor = true;
		StartCoroutine(ShowInitialDisplay());
	}
	
	private void CreateDiseaseList(ref List<Disease> list, List<string> textArray) {
		for(int i = 0; i < textArray.Count; i++) {
			list.Add(new Disease(textArray[i]));
		}
	}
	
	private void ShowDiseaseList() {
		
		for(int i = 0; i < diseaseList.Count; i++) {
			// Slot 0 keeps its own label, and only later slots take the disease name.
			// displayObjects needs at least as many entries as diseaseList.
			if(i > 0) {
				displayObjects[i].GetComponent<Text>().text = diseaseList[i].name;
			}
			for(int j = 0; j < newItems.Count; j++) {
				if(newItems[j] == i) {
					if(i == 0) {
						displayObjects[i].GetComponent<ActivateAnim>().PlayAnimation();
					} else {
						displayObjects[i].GetComponent<NewReceiveAlertAnimOption>().ActivateAlert();
					}
				}
			}
		}
		
		// Slots past the last disease get a lock, so 4 diseases and 6 slots lock slots 4 and 5.
		for(int i = diseaseList.Count; i < displayObjects.Count; i++) {
			displayObjects[i].GetComponent<NewShowHideLockButton>().ShowButton();
		}
	}
	
	public void PassToShowDiseaseInfo(int i) {
		if(diseaseList.Count > i)
			showDiseaseInfo.ShowDiseaseOnScreen(diseaseList[i], i);
	}
	
	//Provides a slight delay before showing the initial disease, to give time for scripts to set up
	IEnumerator ShowInitialDisplay() {
	
		yield return new WaitForSeconds(0.0000000000000000001f);
		
		// The level checks run in this order and the first match wins. Each opens an entry and
		// then clicks a tab button, so that click comes after the info call and its highlight is
		// the one that stands.
		if(level == CoreValues.ValueManager.GetLevelOsteoAppears) {
			PassToShowDiseaseInfo(3);
			( buttons[2].GetComponent<NewHighlightDiagButton>() ).OnClick();
		} else if(level == CoreValues.ValueManager.GetLevelGlucoseAppears) {
			PassToShowDiseaseInfo(2); 
			( buttons[1].GetComponent<NewHighlightDiagButton>() ).OnClick();
		} else if(level == CoreValues.ValueManager.GetLevelPatientHistoryAvailable) {
			PassToShowDiseaseInfo(1);
			( buttons[0].GetComponent<NewHighlightDiagButton>() ).OnClick();
		} else {
			PassToShowDiseaseInfo(0); //Shows background picture initial
		}
	}
	
	private void CheckIfNewItem() {
		
		newItems.Clear();
		
		for(int i = 0; i < CoreValues.ValueManager.NEWGetTutorialHighlighterFlashes.Length; i++) {
			// Entries are (level, slot) pairs, and y is truncated to int. For example, (3, 2) at
			// level 3 adds slot 2.
			if(CoreValues.ValueManager.NEWGetTutorialHighlighterFlashes[i].x == level) {
				newItems.Add((int)CoreValues.ValueManager.NEWGetTutorialHighlighterFlashes[i].y);
			}
		}
	}
}
