using UnityEngine;

/// <summary>
/// Plays the AudioSource it wraps (the one assigned, else the one on this object).
/// </summary>
public class ImprovedAudioSource : MonoBehaviour
{
    public AudioSource source;

    public void Play()
    {
        if (!source)
            source = GetComponent<AudioSource>();
        source.Play();
    }
}
