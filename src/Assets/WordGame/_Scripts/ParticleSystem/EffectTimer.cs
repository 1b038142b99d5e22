using UnityEngine;

/// <summary>
/// Effect timer.
/// 特效定时器：
/// 用于外部游戏对象的方法回调，在定时多久后讲特效隐藏，并设置到正确的位置上
/// </summary>
public class EffectTimer : MonoBehaviour, IEffectTimer
{
	/// <summary>
	/// 播放特效时间
	/// </summary>
	private float RecoverTm = 0;

	/// <summary>
	/// 消息发送者
	/// </summary>
	private Transform Sender;

    /// <summary>
    /// 是否是子对象
    /// </summary>
    private bool IsChild = false;

	/// <summary>
	/// 设置回收时间
	/// </summary>
	/// <param name="sender">Sender.</param>
	/// <param name="recoverTm">Recover tm.</param>
	/// <param name="isChild">Is child.</param>
    public void SetRecoverTime(Transform sender, float recoverTm, bool isChild)
	{
        // The object stays hidden until something else activates it. Sender must be set here
        // before DoTime runs, because DoTime reads its position.
        gameObject.SetActive(false);
		RecoverTm = recoverTm;
		Sender = sender;
        IsChild = isChild;
	}

    public void SetTime(float time)
    {
        this.RecoverTm = time;
    }

    public bool GetIsChild()
    {
        return IsChild;
    }

	public void CallRecoverEffect()
	{
		// DoTime runs RecoverTm seconds later.
		Invoke("DoTime", RecoverTm);
	}

	private void DoTime()
	{
        gameObject.SetActive(false);
		gameObject.transform.position = Sender.transform.position;
		// Drops any other pending DoTime call, so repeated CallRecoverEffect calls hide the object
		// only once.
		CancelInvoke("DoTime");
	}
}
