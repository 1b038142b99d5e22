/*
 * Awake registers the scene system and the endless-task system with SystemManager, and each Update
 * passes the frame time to them in that order. DoCoroutine runs a MonoCoroutine, given a
 * ParamTable of named arguments, as a coroutine on this object. OnLevelGoingUnload frees the pools
 * and timers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public delegate IEnumerator MonoCoroutine(ParamTable pt);

/// <summary>
/// 参数表
/// </summary>
public class ParamTable : Dictionary<string, object>
{
    public string GetString(string key)
    {
        object value;
        // A missing key and a value that is not a string both give null.
        return TryGetValue(key, out value) ? value as string : null;
    }
}

/// <summary>
/// 游戏入口：Unity每帧调用它，它驱动所有系统
/// </summary>
public class GameInterface : MonoSingleton<GameInterface>
{
    protected override void Awake()
    {
        base.Awake();
        SingletonNoMono<SystemManager>.Instance.AddSystem(GameSceneManager.Instance);
        SingletonNoMono<SystemManager>.Instance.AddSystem(EndlessTaskManager.Instance);
    }

    private void Update()
    {
        SingletonNoMono<SystemManager>.Instance.Update(Time.deltaTime);
    }

    public void DoCoroutine(MonoCoroutine coroutine, ParamTable pt)
    {
        StartCoroutine(coroutine(pt));
    }

    /// <summary>
    /// 旧场景卸载前释放它占用的资源
    /// </summary>
    public void OnLevelGoingUnload()
    {
        PoolsManager.Instance.ReleasePools();
        TimeTool.Instance.AutoStop();
    }
}
