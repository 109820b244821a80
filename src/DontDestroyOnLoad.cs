using UnityEngine;

public class DontDestroyOnLoad : MonoBehaviour {

	// Set once the MailScene work below has run, and cleared in any other scene, so it runs once
	// each time MailScene is entered.
	private bool mailSceneSetUp;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Runs every frame: outside these two scenes the object destroys itself.
        if (Application.loadedLevelName != "DiagnoseScene" && Application.loadedLevelName != "MailScene") {
            DestroyImmediate(gameObject);
        }
        else {
            DontDestroyOnLoad(gameObject);
        }
        // On entering MailScene, only this object keeps the "audio" tag, so duplicate audio objects
        // brought in are removed.
        if (Application.loadedLevelName != "MailScene") {
            mailSceneSetUp = false;
        }
        else if (!mailSceneSetUp) {
            mailSceneSetUp = true;
            GameObject[] audios = GameObject.FindGameObjectsWithTag("audio");
            foreach (GameObject obj in audios) {
                if (obj != gameObject) {
                    DestroyImmediate(obj);
                }
            }       
            // reset volume in case it was changed on a previous level
            GameObject.Find("Audio Controller").GetComponent<AudioController>().SetInitialVolumes();
        }
	}
}
