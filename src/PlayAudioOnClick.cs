/*
 * Plays the assigned clip once on this object's audio source each time its collider is clicked.
 */
using UnityEngine;

public class PlayAudioOnClick : MonoBehaviour 
{

    public AudioClip sound;

    void OnMouseDown()
    {
        audio.PlayOneShot(sound);
    }
}
