/*
 * On click, asks NewDiseaseController to show the disease at diseaseIndex, then sets the scrollbar
 * value to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewShowDiseaseOnScreen : MonoBehaviour {
	
	public int diseaseIndex;
	public NewDiseaseController diseases;
	
	public Scrollbar scrollbar;
	
	public void OnClick() {
		diseases.GetComponent<NewDiseaseController>().PassToShowDiseaseInfo(diseaseIndex);
		ResetScrollBar();
	}
	
	private void ResetScrollBar() {
		scrollbar.value = 1.0f;
	}
}
