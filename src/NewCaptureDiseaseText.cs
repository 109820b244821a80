using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One tab of the new diagnosis guide (background, diagnosis or treatment). It keeps the shown
/// disease's text and diagram for its tab and puts them into the guide's text box and diagram
/// Animator when shown. It shares its object with the tab's NewHighlightDiagButton, and a
/// NewControlAlertFlash on it or a parent flashes the tab as new.
/// </summary>
public class NewCaptureDiseaseText : MonoBehaviour {

	public Text diseaseText;
	public Animator diagramAnimator;
	public string helpButtonText;
	public string diseaseButtonText;

	private string text;
	private RuntimeAnimatorController diagram;
	private int diseaseIndex;

	public void SetDiseaseInfo(string text, RuntimeAnimatorController diagram, int index) {
		this.text = text;
		this.diagram = diagram;
		diseaseIndex = index;
	}

	public void ShowDiseaseInfo() {
		diseaseText.text = text;
		diagramAnimator.runtimeAnimatorController = diagram;
	}

	public void Lock() {
		GetComponent<NewHighlightDiagButton>().Lock();
	}

	public void Unlock() {
		GetComponent<NewHighlightDiagButton>().Unlock();
	}

	public void ChangeButtonTextForHelp() {
		GetComponentInChildren<Text>().text = helpButtonText;
	}

	public void ChangeButtonTextForDisease() {
		GetComponentInChildren<Text>().text = diseaseButtonText;
	}

	public void ActivateAlert() {
		GetComponentInParent<NewControlAlertFlash>().ActivateAlerts();
	}
}
