/*
 * Applies saved volume settings to a scene's sound. Effect volume goes to each source in
 * audioSources; music volume goes to the playlist controller, to MasterAudio and, in some scenes,
 * to a "Start Music" object. Awake loads the saved values, setVolumes applies new ones live, and
 * Pause and Resume mute and unmute the same set. The playlist controller found in
 * SetInitialVolumes is kept and reused by the later calls, which skip it when
 * lookForPlayListController was off.
 */
using UnityEngine;

	public class AudioController : MonoBehaviour {
   
    public AudioSource[] audioSources;
    public float startingVolume;
    public MasterAudio masterAudio;
    private PlaylistController playListController;
    private float music; 
    /// <summary>
    /// True only in a level-0 scene other than the two named in Awake; every lookup of the "Start
    /// Music" object is gated on it.
    /// </summary>
    private bool lookForStartMusic;
    public bool lookForPlayListController=true;

    private string fxKey = "fxVolume";
    private string musicKey = "musicVolume";

    void Awake() {
        SetInitialVolumes();
        // Needs a "Player Stats" object in the scene. Level 0 in a scene outside the two names
        // turns on start-music handling.
        int level = GameObject.Find("Player Stats").GetComponent<PlayerStats>().level;
        if (level == 0 && Application.loadedLevelName != "Main Menu" && Application.loadedLevelName != "treatmentRoomNew copy") {
            lookForStartMusic = true;
        }
        else {
            lookForStartMusic = false;
        }
    }

    public void SetInitialVolumes() {
        // Each volume falls back to startingVolume until a value has been saved under its key,
        // e.g. a first run with startingVolume 0.8 sets both volumes to 0.8.
        float fxVolumeToSet = PlayerPrefs.HasKey(fxKey) ? PlayerPrefs.GetFloat(fxKey) : startingVolume;
        float musicVolumeToSet = PlayerPrefs.HasKey(musicKey) ? PlayerPrefs.GetFloat(musicKey) : startingVolume;
        foreach (AudioSource fxAudioSource in audioSources) {
            fxAudioSource.volume = fxVolumeToSet;
        }
        if(lookForPlayListController){
            playListController = GameObject.Find("PlaylistController").GetComponent<PlaylistController>();
            if (playListController) {
                playListController.playlistVolume = musicVolumeToSet;
                playListController.UpdateMasterVolume();
            }
        }
        // Master audio takes the music volume, here and in setVolumes.
        if (masterAudio) {
            masterAudio.masterAudioVolume = musicVolumeToSet;
        }
    }

    /// <summary>
    /// Applies the new levels at once without writing PlayerPrefs, so SetInitialVolumes brings back
    /// the saved values the next time it runs.
    /// </summary>
    public void setVolumes(float newFXVolume, float newMusicVolume) {
        foreach (AudioSource fxAudioSource in audioSources) {
            fxAudioSource.volume = newFXVolume;
        }

        if (masterAudio) {
            masterAudio.masterAudioVolume = newMusicVolume;
        }

        if (playListController) {
            playListController.playlistVolume = newMusicVolume;
            playListController.UpdateMasterVolume();
        }
        
        if (lookForStartMusic) {
            GameObject startMusic = GameObject.Find("Start Music");
            startMusic.audio.volume = newMusicVolume;
        }
    }

    // AudioController.Pause and AudioController.Resume
    // pause or mute all audio sources, including playListController 

    public void Pause() {
        if (playListController) {
            playListController.PausePlaylist();
        }
        // Muting leaves the effect sources playing silently, so Resume only unmutes them rather
        // than restarting them.
        foreach (AudioSource fxAudioSource in audioSources) {
            fxAudioSource.mute = true;
        }
        if (lookForStartMusic) {
            GameObject startMusic = GameObject.Find("Start Music");
            if (startMusic) {
                startMusic.audio.mute = true;
            }
        }
    }

    public void Resume() {
        if (playListController) {
            playListController.ResumePlaylist();
        }
        foreach (AudioSource fxAudioSource in audioSources) {
            fxAudioSource.mute = false;
        }
        if (lookForStartMusic) {
            GameObject startMusic = GameObject.Find("Start Music");
            if (startMusic) {
                startMusic.audio.mute = false;
            }
        }
    }
}
