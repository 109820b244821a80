// Stand-in for Master Audio's MasterAudio and PlaylistController, written from the game's calls
// (AudioController, NewEndingController). Not the library's code. PlaylistController is not the
// game's own PlayListController.
using UnityEngine;

/// <summary>The master audio object; its volume scales the playlists' volume.</summary>
public class MasterAudio : MonoBehaviour
{
    public float masterAudioVolume = 1f;

    // The one that woke last; PlaylistController reads its volume.
    internal static MasterAudio current;

    void Awake()
    {
        current = this;
    }

    internal static float Volume => current ? current.masterAudioVolume : 1f;
}

/// <summary>
/// Plays a named playlist: keeps which one plays and whether it is paused, and sets its
/// AudioSource's volume to playlistVolume x the master volume when told to.
/// </summary>
public class PlaylistController : MonoBehaviour
{
    public float playlistVolume = 1f;
    public string currentPlaylist;
    public bool isPaused;

    public void UpdateMasterVolume()
    {
        AudioSource source = GetComponent<AudioSource>();
        if (source) source.volume = playlistVolume * MasterAudio.Volume;
    }

    public void PausePlaylist()
    {
        isPaused = true;
    }

    public void ResumePlaylist()
    {
        isPaused = false;
    }

    /// <summary>Switches to the named playlist; with playFirstClip it starts playing (unpaused).</summary>
    public void ChangePlaylist(string playlistName, bool playFirstClip)
    {
        currentPlaylist = playlistName;
        if (playFirstClip) isPaused = false;
    }
}
