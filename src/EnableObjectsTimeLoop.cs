/*
 * Hides a list of objects at Start, then shows them one at a time, one every delay seconds,
 * playing the sound for each. As each object appears, tutorial-tagged objects get their vector
 * lines reactivated when reactiveVectors is set, and objects with certain names or the "summary"
 * tag start typing through AutoType.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EnableObjectsTimeLoop : MonoBehaviour {   
    
    public List<GameObject> gameObjects = new List<GameObject>();   
    public GameObject diagGuide;
    public float delay;
    public bool reactiveVectors;
    public AudioClip sound;
    public bool welcomeBox;
    public bool newDiagGuide;

    void Awake(){        
    }

	void Start () {
        // The guide shows at once, outside the timed sequence.
        if (welcomeBox && newDiagGuide==false) {
            diagGuide.SetActive(true);
        }
        for (int i = 0; i < gameObjects.Count; i++) {
            gameObjects[i].SetActive(false);
        }        
        StartCoroutine(enableObjects(gameObjects));
	}
	
	void Update () {
	}

    IEnumerator enableObjects(List<GameObject> list){
        for(int i=0; i<list.Count; i++){
            // The wait comes before each item: delay 0.5 with four objects shows them at 0.5, 1,
            // 1.5 and 2 seconds.
            yield return new WaitForSeconds(delay);
            if (sound != null) {
                audio.PlayOneShot(sound, 1f);
            }
            list[i].SetActive(true);
            if(list[i].tag=="tutorial" && reactiveVectors){
                list[i].GetComponent<ReActivateVectorLines>().ReActivateVectors();
            }
            // These objects must carry an AutoType component.
            if(list[i].name=="Begin text" || list[i].name=="target text" || list[i].tag=="summary" || list[i].name=="Daily note"){
                list[i].GetComponent<AutoType>().StartTyping();
            }
        }
    }    
}
