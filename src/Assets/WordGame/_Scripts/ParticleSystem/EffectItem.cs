/*
 * Wraps one pooled particle effect. InitEffect hides the object and stores its id, target
 * position, loop and parenting flags. PlayEffect then shows it and restarts every child particle
 * system. For a non-looping effect it also starts a coroutine that hands the transform back to
 * SpawnManager once the measured play time has passed. ScaleParticleSystem and RecoverBigger form
 * a pair: the first multiplies size, speed, rotation and local scale by one factor, and the second
 * undoes it.
 */
using UnityEngine;

/// <summary>
/// 一个特效的数据缓存容器
/// </summary>
public class EffectItem : MonoBehaviour
{
    /// <summary>
    /// 原始特效的粒子播放时间
    /// </summary>
    private float effectTm = -1f;

    /// <summary>
    /// 特效下的所有粒子系统
    /// </summary>
    private ParticleSystem[] particles = null;

    /// <summary>
    /// 特效的唯一ID值[前期是写死的，所以直接用了路径名]
    /// </summary>
    private string EffectId;

    /// <summary>
    /// 是否挂在父物体下
    /// </summary>
    private bool mIsAsChild = false;

    /// <summary>
    /// 特效的目标坐标
    /// </summary>
    private Vector3 TargetPos = Vector3.zero;

    /// <summary>
    /// 是否循环[魔法棒是循环的]
    /// </summary>
    private bool IsLoop = false;

    /// <summary>
    /// 是否已经放大了
    /// </summary>
    private bool IsBigger = false;

	/// <summary>
	/// 放大的倍数
	/// </summary>
    private float bigger;

    public EffectItem() { }

    public void InitEffect(string effectId, Vector3 pos, bool loop = false, bool isAsChild = true)
    {
        this.gameObject.SetActive(false);
        EffectId = effectId;
        mIsAsChild = isAsChild;
        TargetPos = pos;
        IsLoop = loop;
		effectTm = -1;
        // Child particle systems are collected once, inactive ones included, and loop is applied
        // only in that first pass; later calls keep the cached array and the loop value it was
        // given then.
        if (particles == null)
        {
            particles = this.gameObject.GetComponentsInChildren<ParticleSystem>(true);
            foreach (var pr in particles)
            {
				pr.loop = loop;
            }
        }
    }

    /// <summary>
    /// 播放特效，非循环特效在播放结束后回收
    /// </summary>
    public void PlayEffect()
    {
        this.gameObject.SetActive(true);
        if (particles != null)
        {
            for (int i = 0; i < particles.Length; i++)
            {
                particles[i].Play();
            }
        }

        // A child effect keeps whatever position its parent gives it; only a detached one is moved
        // to TargetPos.
        if (!mIsAsChild)
        {
            this.transform.position = TargetPos;
        }
    
        if (!IsLoop)
        {
            StartCoroutine(DelayRecycle());
        }
    }

    private System.Collections.IEnumerator DelayRecycle()
    {
        //针对动态加载的特效
        if (effectTm == -1)
        {
            // InitEffect resets effectTm to -1, so the play time is measured again on each use;
            // when it comes out as zero the coroutine ends without despawning, leaving the effect
            // active.
            effectTm = ParticleUtil.GetPSPlayTime(this.transform);
            if (Mathf.Approximately(effectTm, 0))
            {
                yield break;
            }
        }
        yield return new WaitForSeconds(effectTm);
        SpawnManager.Instance.DespawnEffect(this.transform);
    }

    public void ScaleParticleSystem(float scale)
    {
        if (IsBigger)
        {
            return;
        }
        // The IsBigger guard ignores a second call made before RecoverBigger, so factors never
        // stack: calling with 2 and then with 3 leaves everything doubled.
        IsBigger = true;
        bigger = scale;
        if (particles != null)
        {
            foreach (ParticleSystem r in particles)
            {
				r.startSize *= scale;
				r.startSpeed *= scale;
				r.startRotation *= scale;

				r.transform.localScale *= scale;
            }
        }
    }

	public float Bigger
	{
		get { return bigger; }
		set { bigger = value;}
	}

	public void RecoverBigger()
	{
		if (!IsBigger)
		{
			return;
		}

		// IsBigger is cleared first so the inverse call gets past the guard. With bigger at 2,
		// ScaleParticleSystem(0.5) halves everything; then the flag and factor are reset to false
		// and 1.
		IsBigger = false;
		if (bigger != 1)
		{
			ScaleParticleSystem(1/bigger);
			IsBigger = false;
			bigger = 1;
		}
	}

    public string GetEffectId()
    {
        return EffectId;
    }

    public bool GetIsChild()
    {
        return mIsAsChild;
    }
}
