/*
 * Gives road objects a lifecycle: Init turns on per-frame OnItemUpdate calls, and Recycle turns
 * them off and can also hide the object. PropsBase uses each of these updates to measure the
 * running car's distance and calls OnGetItem when the car is close.
 */
using UnityEngine;

/// <summary>
/// 路上物体的基类：初始化后每帧更新，回收后停止
/// </summary>
public class ItemBase : MonoBehaviour
{
    protected bool mInit = false;

    public void Init()
    {
        mInit = true;
        OnInit();
    }

    protected virtual void OnInit()
    {
    }

    private void Update()
    {
        if (mInit)
        {
            OnItemUpdate(Time.deltaTime);
        }
    }

    protected virtual void OnItemUpdate(float deltaTime)
    {
    }

    /// <summary>
    /// 离开道路
    /// </summary>
    public void Recycle(bool hide)
    {
        mInit = false;
        if (hide)
        {
            gameObject.SetActive(false);
        }
    }
}

/// <summary>
/// 道具基类：车开到收集距离内时被拾取
/// </summary>
public abstract class PropsBase : ItemBase
{
    protected bool mTrigger = false;

    protected override void OnInit()
    {
        base.OnInit();
        mTrigger = false;
    }

    protected override void OnItemUpdate(float deltaTime)
    {
        base.OnItemUpdate(deltaTime);
        float sqrDis = (RoleService.Instance.GetRunningRole().GetPos() - transform.position).sqrMagnitude;
        // The squared distance is compared, so the constant acts as a squared length; OnGetItem is
        // called on every updated frame that the car stays in range.
        if (sqrDis < RoadDefine.ITEM_COLLECTION_DISTANCE)
        {
            OnGetItem(sqrDis);
        }
    }

    protected abstract void OnGetItem(float sqrDis);
}
