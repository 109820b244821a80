/*
 * Sets up one loading overlay that lasts across scenes. show() hides the diagnosis guide and graph
 * annotations, shows a random line from a text asset and loads the treatment room after loadDelay.
 * Any later copy destroys itself and hides the overlay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TextFiles;

public class LoadingScreen : MonoBehaviour 
{

    public Texture2D texture;
    public GameObject canvas;
    public GameObject diagnosisGuide;
    public TextAsset loadingTextAsset;
    public float loadDelay;
    private static LoadingScreen instance;
    private List<string> loadingTexts = new List<string>();
	void Awake () 
    {
        // A second instance destroys its own object and turns off the existing overlay, so only
        // the first instance stays.
        if (instance) { Destroy(gameObject); hide(); return; }
        instance = this;
        // The GUITexture starts disabled; position (0.5, 0.5) centres it in viewport space.
        gameObject.AddComponent<GUITexture>().enabled = false;
        guiTexture.texture = texture;
        transform.position = new Vector3(.5f, .5f, 1f);
        if (loadingTextAsset) loadingTexts = RemoveSpeechMarks(TextManager.ExtractTextFromFile(loadingTextAsset));

    }

	void Update () 
    {
	
	}

    public void show()
    {
        if (!InstanceExists()) return;
        // Graph annotations are turned off before diagnosisGuide is deactivated.
        diagnosisGuide.GetComponentInChildren<NewShowDiseaseInfo>().deActivateAllGraphAnnotations();

        if (loadingTextAsset)
        {
            canvas.SetActive(true);
            GetComponentInChildren<UnityEngine.UI.Text>().text = ChooseTextToShow();
        }

        instance.guiTexture.enabled = true;
        diagnosisGuide.SetActive(false);
        Screen.showCursor = false;
        StartCoroutine(loadLevel());
    }
         
    public static void hide()
    {
        if (!InstanceExists()) return;
        instance.guiTexture.enabled = false;
    }

    static bool InstanceExists()
    {
        return instance != null;
    }

    private IEnumerator loadLevel()
    {
        yield return new WaitForSeconds(loadDelay);
        Application.LoadLevel("treatmentRoomNew copy");
    }

    private string ChooseTextToShow()
    {
        // Random.Range with int arguments excludes the upper bound, so every index from 0 to
        // Count-1 can be picked.
        return loadingTexts[Random.Range(0, loadingTexts.Count)];
    }

    private List<string> RemoveSpeechMarks(List<string> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            // The length check keeps a single quote character from being treated as both the
            // opening and the closing quote.
            if (list[i].Length > 1 && list[i].StartsWith("\"") && list[i].EndsWith("\""))
            {
                // Drops the wrapping quotes, so "\"Rest\"" becomes "Rest".
                string temp = list[i].Remove(0, 1);
                temp = temp.Remove(temp.Length-1);
                list[i] = temp;
            }
        }
        return list;
    }
}
