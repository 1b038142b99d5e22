/*
 * QuitGame asks the application to quit; MSGuideManager reports whether the saved player data
 * marks the guide as finished.
 */
using UnityEngine;

public class SystemCaller
{
    public void QuitGame()
    {
        Application.Quit();
    }
}

/// <summary>
/// 新手引导管理器
/// </summary>
public class MSGuideManager : SingletonNoMono<MSGuideManager>
{
    public bool IsAllFinish()
    {
        return DataCenter.Instance.PlayerData.GuideAllFinish;
    }
}
