/*
 * Makes a group of buttons act as tabs. OnClick on an unlocked button resets each unlocked sibling
 * in otherButtons and turns every sibling's label white. It then shows the selected sprite and a
 * yellow label, disables its own Button so it can't be pressed again while selected, and plays a
 * sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewHighlightDiagButton : MonoBehaviour {

	public Sprite selectedImage;
	public Sprite buttonImage;
	public GameObject[] otherButtons;
	public bool isLocked = false;
	
	private bool highlighted = false;
	
	public AudioClip selectSound;
	
	public void OnClick() {
		
		if(!isLocked) {
			
			for(int i = 0; i < otherButtons.Length; i++) {
				
				NewHighlightDiagButton diagButton = otherButtons[i].GetComponent<NewHighlightDiagButton>();
				
				// Locked siblings keep their look and disabled Button, but their labels still turn
				// white.
				if (!diagButton.isLocked)
					diagButton.Reset();
				
				otherButtons[i].GetComponentInChildren<Text>().color = Color.white;
				
			}
			
			GetComponent<Image>().sprite = selectedImage;
			GetComponent<Button>().enabled = false;
			GetComponentInChildren<Text>().color = Color.yellow;
			highlighted = true;
			audio.PlayOneShot(selectSound);
		}
	}
	
	public void Reset() {
		GetComponent<Image>().sprite = buttonImage;
		GetComponent<Button>().enabled = true;
		highlighted = false;
	}
	
	public void Lock() {
		isLocked = true;
		GetComponent<Image>().sprite = buttonImage;
		GetComponent<Button>().enabled = false;
	}
	
	public void Unlock() {
		isLocked = false;
		GetComponent<Button>().enabled = true;
	}
	
	public bool IsHighlighted() {
		return highlighted;
	}
}
