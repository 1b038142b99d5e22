/*
 * Passes each frame's update and each level-loaded event to the systems in the order they were
 * added. Subclasses of SystemBase override OnSystemUpdate and OnLevelWasLoaded.
 */
using System.Collections.Generic;

/// <summary>
/// 系统基类
/// </summary>
public class SystemBase
{
    public void SystemUpdate(float deltaTime)
    {
        OnSystemUpdate(deltaTime);
    }

    protected virtual void OnSystemUpdate(float deltaTime)
    {
    }

    public virtual void OnLevelWasLoaded(int level)
    {
    }
}

/// <summary>
/// 系统管理器：把每帧更新和场景加载完成传给每个系统
/// </summary>
public class SystemManager
{
    private List<SystemBase> mSystems = new List<SystemBase>();

    public void AddSystem(SystemBase system)
    {
        mSystems.Add(system);
    }

    public void Update(float deltaTime)
    {
        // Count is read on every pass, so a system added during an update is also updated in that
        // same frame.
        for (int i = 0; i < mSystems.Count; i++)
        {
            mSystems[i].SystemUpdate(deltaTime);
        }
    }

    public void OnLevelWasLoaded(int level)
    {
        for (int i = 0; i < mSystems.Count; i++)
        {
            mSystems[i].OnLevelWasLoaded(level);
        }
    }
}
