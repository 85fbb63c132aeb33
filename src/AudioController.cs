using UnityEngine;

/// <summary>
/// Plays the game's sounds on the AudioSource beside it, one clip per AudioType.
/// </summary>
public class AudioController : MonoSingleton<AudioController>
{
    /// <summary>
    /// 音效
    /// </summary>
    public AudioClip[] Clips;

    /// <summary>
    /// 静音
    /// </summary>
    public bool IsMute;

    /// <summary>
    /// 播放音效
    /// </summary>
    public void PlaySound(AudioType type)
    {
        if (!IsMute)
        {
            GetComponent<AudioSource>().PlayOneShot(Clips[(int)type]);
        }
    }
}
