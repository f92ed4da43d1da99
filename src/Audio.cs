/*
 * Plays the clip at an index of sounds on this object's AudioSource.
 */
using UnityEngine;

public class Audio : MonoBehaviour
{
    public AudioClip[] sounds;

    public void PlayOneShot(int index)
    {
        audio.PlayOneShot(sounds[index]);
    }
}
