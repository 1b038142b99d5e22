/*
 * Records each audio name passed to PlayAudio and ignores the other arguments, so IsAudioPlaying
 * stays true for a name once it has been played.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 声音管理器：声音设备不在这里，只记下要播放的声音
/// </summary>
public class AudioManager : SingletonNoMono<AudioManager>
{
    private List<string> mPlaying = new List<string>();

    public void PlayAudio(string audioName, Transform parent, bool loop, bool isSingle, EnumDataDef.AudioType type, float delay)
    {
        mPlaying.Add(audioName);
    }

    public bool IsAudioPlaying(string audioName)
    {
        return mPlaying.Contains(audioName);
    }
}
