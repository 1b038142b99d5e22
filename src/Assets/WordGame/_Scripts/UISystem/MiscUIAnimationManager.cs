/*
 * Hands out pooled UI effects by integer ID. PlayEffect spawns an effect for a path, places and
 * starts it through its EffectItem, and stores the effect under a new ID. It returns that ID with
 * the effect's first ParticleSystem. StopEffect looks the ID up, forgets it and gives the
 * transform back to SpawnManager.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 界面特效管理器
/// </summary>
public class MiscUIAnimationManager : SingletonNoMono<MiscUIAnimationManager>
{
    private int mEffectID = 0;
    private Dictionary<int, Transform> mEffects = new Dictionary<int, Transform>();

    /// <summary>
    /// 在parent（没有则在box）下播放特效，返回它的ID和第一个粒子系统
    /// </summary>
    public EffectSometing PlayEffect(Transform parent, string path, Vector3 scale, UIBoxBase box, bool loop, bool isAsChild)
    {
        Transform effect = SpawnManager.Instance.SpawnEffect(path);
        // The box is read only when parent is null, so a null box is fine whenever a parent is
        // given.
        effect.parent = parent != null ? parent : box.transform;
        effect.localScale = scale;
        EffectItem item = effect.GetComponent<EffectItem>();
        if (item == null)
        {
            item = effect.gameObject.AddComponent<EffectItem>();
        }
        item.InitEffect(path, effect.parent.position, loop, isAsChild);
        item.PlayEffect();

        EffectSometing effectSometing = new EffectSometing();
        // The counter is pre-incremented from 0, so IDs start at 1 and grow with each call.
        effectSometing.EffectID = ++mEffectID;
        effectSometing.pSystem = effect.GetComponentInChildren<ParticleSystem>();
        mEffects[effectSometing.EffectID] = effect;
        return effectSometing;
    }

    public void StopEffect(int effectID)
    {
        Transform effect;
        // An ID that is unknown or already stopped does nothing, so stopping twice despawns only
        // once.
        if (mEffects.TryGetValue(effectID, out effect))
        {
            mEffects.Remove(effectID);
            SpawnManager.Instance.DespawnEffect(effect);
        }
    }
}
