/*
 * At level 0, mutes every AudioSource on this object when the scene starts; at any other level the
 * speakers are left as they are.
 */
using UnityEngine;

public class PlayListController : MonoBehaviour {

    AudioSource[] speakers;
    bool startIntroFinished;

	void Start () 
    {
        int level = GameObject.Find("Player Stats").GetComponent<PlayerStats>().level;
        if(level == 0)
        {
            speakers = GetComponents<AudioSource>();
            foreach (var speaker in speakers)
            {
                speaker.mute = true;// sets all speakers to be muted
            }
        }
	
	}
	
	void Update () 
    {
	
	}

}
