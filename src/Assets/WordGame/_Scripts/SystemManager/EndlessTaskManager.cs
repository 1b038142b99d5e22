/*
 * Counts progress on the current endless-mode task. SendTaskMsg counts an event only in the
 * endless game state, and only when its type matches the mission type configured for the player's
 * current task id. It then adds the count to GameData and broadcasts it through MessageCenter.
 * SaveEndlessData later copies that running count into the player data and runs its task step.
 */
using UnityEngine;

/// <summary>
/// 在线挑战任务管理器
/// </summary>
public class EndlessTaskManager : SystemBase
{
    private static EndlessTaskManager mInstance;
    private static object _lock = new object();

    public static EndlessTaskManager Instance
    {
        get
        {
            // The lock makes the lazy creation happen once, even if Instance is first read from
            // several threads.
            lock (_lock)
            {
                if (mInstance == null)
                {
                    mInstance = new EndlessTaskManager();
                }
            }
            return mInstance;
        }
    }

    #region 在线挑战任务功能

    /// <summary>
    /// 发送在线挑战任务达成消息
    /// </summary>
    /// <param name="taskType">Task type.</param>
    /// <param name="count">Count.</param>
    public void SendTaskMsg(EnumDataDef.EndlessTaskType taskType, int count = 1)
    {
        if (GameStateManager.Instance.pCurrentGS.pGameState != EGameState.GSEndless)
        {
            return;
        }

        int endlessTaskId = DataCenter.Instance.PlayerData.curEndlessTaskID;
        // The current task id must have an entry in the MissionNoEndData table; its missionTypeId
        // is compared with the enum's underlying value.
        int missiontypeId = ConfigDataT<MissionNoEndData>.dataMap[endlessTaskId].missionTypeId;
        if (taskType != (EnumDataDef.EndlessTaskType)missiontypeId)
        {
            return;
        }

        //更新保存，完成次数
        GameData.Instance.CurEndlessTaskCnt += count;

        EndlessTaskData data = new EndlessTaskData(taskType, count);
        //触发消息更新
        SingletonNoMono<MessageCenter>.Instance.Run<EndlessTaskData>(BindingDataBase.ClassType.EndlessTaskUpdate.ToString(), data);
    }

    /// <summary>
    /// 保存在线挑战数据
    /// </summary>
    public void SaveEndlessData()
    {
        var playerData = DataCenter.Instance.PlayerData;
        playerData.CurEndlessTaskCnt = GameData.Instance.CurEndlessTaskCnt;
        playerData.ExecuteEndlessTask();
        DataCenter.Instance.PlayerData = playerData;
    }

    public void FinishEndlessTask(int taskID)
    {
        var playerData = DataCenter.Instance.PlayerData;
        if (playerData.EndlessState.ContainsKey(taskID))
        {
           playerData.EndlessState[taskID] = 3; 
        }
        DataCenter.Instance.PlayerData = playerData;
    }

    #endregion
}
