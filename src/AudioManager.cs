using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the sounds through one source that LockAudio switches off and on, and the music through
/// another, looping from the start, that BgmPlay switches off and on.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager instance;
    public enum Music { Key, Brick, Cup };
    public AudioSource sound;
    public AudioSource music;
    /// <summary>One clip for each Music value, in its order.</summary>
    public List<AudioClip> clips;
    public AudioClip tips;
    public AudioClip milestone;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        music.loop = true;
        music.Play();
    }

    public void ChangeMusic(Music m)
    {
        sound.PlayOneShot(clips[(int)m]);
    }

    public void TipsMusic()
    {
        sound.PlayOneShot(tips);
    }

    public void BreakMusic()
    {
        sound.PlayOneShot(milestone);
    }

    public void LockAudio()
    {
        sound.mute = !sound.mute;
    }

    public void BgmPlay()
    {
        if (music.isPlaying)
        {
            music.Stop();
        }
        else
        {
            music.Play();
        }
    }
}
