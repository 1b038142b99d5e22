/*
 * Finds the longest duration among all particle systems under an effect, inactive ones included,
 * and returns 0 when there are none.
 */
using UnityEngine;

public class ParticleUtil
{
    /// <summary>
    /// 特效下粒子系统的最长播放时间，没有则为0
    /// </summary>
    public static float GetPSPlayTime(Transform effect)
    {
        float playTime = 0;
        foreach (ParticleSystem ps in effect.gameObject.GetComponentsInChildren<ParticleSystem>(true))
        {
            if (ps.duration > playTime)
            {
                playTime = ps.duration;
            }
        }
        return playTime;
    }
}
