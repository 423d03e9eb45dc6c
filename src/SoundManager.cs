using UnityEngine;

/// <summary>
/// Music and sound switches. The settings screen turns them on and off; Pause and Play follow the
/// application going to the background. No sound is played in this version.
/// </summary>
public class SoundManager
{
    public static readonly SoundManager instance = new SoundManager();

    private Transform root;
    public bool IsMusic { get; set; }

    public bool IsSound { get; set; }

    public void Init(Transform parent)
    {
        root = parent;
    }

    public void Update()
    {
    }

    public void Pause(SoundType type)
    {
    }

    public void Play(SoundType type)
    {
    }
}
