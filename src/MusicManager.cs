using UnityEngine;

public class SoundData
{
    public enum EffectClipName
    {
        MOVE_06
    }
}

/// <summary>
/// Plays the game's sound effects through the engine's audio.
/// </summary>
public class MusicManager : MonoBehaviour
{
    private static MusicManager _instance;

    private AudioSource _effectSource;

    void Awake()
    {
        _instance = this;
        _effectSource = gameObject.AddComponent<AudioSource>();
    }

    public static MusicManager GetInstance()
    {
        return _instance;
    }

    /// <summary>
    /// Plays the effect once at the pitch given, with the priority given (0 is the highest).
    /// </summary>
    public void PlaySE(SoundData.EffectClipName clipName, float pitch, int priority)
    {
        _effectSource.pitch = pitch;
        _effectSource.priority = priority;
        // No sound files ship with the scripts: each effect is a blank clip of its name.
        _effectSource.PlayOneShot(AudioClip.Create(clipName.ToString(), 1, 1, 44100, false));
    }
}
