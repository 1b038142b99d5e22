/*
 * A one-shot countdown: each Update subtracts the elapsed time and fires the callback once the
 * time is zero or below. For example, 0.5 with steps of 0.2 fires on the third step.
 */
using System;

/// <summary>
/// 倒计时：时间到了回调一次
/// </summary>
public class Timer
{
    private float mTime;
    private Action mOnTimeUp;

    public Timer(float time, Action onTimeUp)
    {
        mTime = time;
        mOnTimeUp = onTimeUp;
    }

    public void Update(float deltaTime)
    {
        if (mOnTimeUp == null)
        {
            return;
        }
        mTime -= deltaTime;
        if (mTime <= 0)
        {
            Action onTimeUp = mOnTimeUp;
            // Cleared first, so a re-entrant Update cannot fire it twice.
            mOnTimeUp = null;
            onTimeUp();
        }
    }
}

public class GameGlobalData
{
    /// <summary>
    /// 多重礼包消失时间
    /// </summary>
    public float multipleGiftVanishTime = 5;
}
