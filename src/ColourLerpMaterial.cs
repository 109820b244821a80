/*
 * Once StartLerp is called, swaps the renderer's material between its current one and toColour
 * every delay seconds. Delay restarts itself after each swap until stop is set, then puts the
 * starting material back.
 */
using UnityEngine;
using System.Collections;

public class ColourLerpMaterial : MonoBehaviour {
    public Material startColour;
    public Material toColour;
    public float delay;
    public bool stop;

    /// <summary>
    /// Each call starts its own Delay chain alongside any chain still running.
    /// </summary>
    public void StartLerp () {
        startColour = GetComponent<MeshRenderer>().material;
        StartCoroutine(Delay());
	}
	

	void Update () {
	
	}

    IEnumerator Delay(){
        yield return new WaitForSeconds(delay);
        if(GetComponent<MeshRenderer>().material == startColour){
            GetComponent<MeshRenderer>().material = toColour;
        }
        else if(GetComponent<MeshRenderer>().material != startColour){
            GetComponent<MeshRenderer>().material = startColour;
        }
        // stop is read only after a swap, so setting it takes effect up to delay seconds later.
        if(stop==false){
            StartCoroutine(Delay());
        }
        else{
            ResetMaterial();
        }
    }

    public void ResetMaterial(){
        GetComponent<MeshRenderer>().material = startColour;
    }
}
