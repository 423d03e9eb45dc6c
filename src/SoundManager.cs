using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Music and sound switches, one AudioSource a SoundType under root. The settings screen turns them on and off;
/// Pause and Play follow the application going to the background. This version has no sound files: the music
/// loops a silent placeholder clip, and the sound source has no clip.
/// </summary>
public class SoundManager
{
    public static readonly SoundManager instance = new SoundManager();

    private Transform root;
    private Dictionary<SoundType, AudioSource> sources = new Dictionary<SoundType, AudioSource>();
    private bool started;
    public bool IsMusic { get; set; }

    public bool IsSound { get; set; }

    public void Init(Transform parent)
    {
        root = parent;
        started = false;
        foreach (SoundType type in System.Enum.GetValues(typeof(SoundType)))
        {
            GameObject go = new GameObject(type.ToString());
            go.transform.parent = root;
            sources[type] = go.AddComponent<AudioSource>();
        }
        sources[SoundType.Music].clip = AudioClip.Create("Music", 44100, 1, 44100, false);
        sources[SoundType.Music].loop = true;
    }

    public void Update()
    {
        // The music starts with the first frame, when the switch is on.
        if (!started)
        {
            started = true;
            Play(SoundType.Music);
        }
    }

    public void Pause(SoundType type)
    {
        sources[type].Pause();
    }

    /// <summary>Plays (or resumes) the source of that type while its switch is on.</summary>
    public void Play(SoundType type)
    {
        if (type == SoundType.Music ? IsMusic : IsSound)
        {
            sources[type].Play();
        }
    }
}
