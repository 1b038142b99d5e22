/*
 * Keeps the player's progress. The PlayerData getter loads it once from persistentDataPath, or
 * starts a new one when no file exists, and SaveConfigData writes it back as JSON.
 * ExecuteEndlessTask marks the current endless task as achieved once its count reaches the
 * configured count.
 */
using System.Collections.Generic;
using System.IO;
using LitJson;
using UnityEngine;

/// <summary>
/// 数据中心：第一次使用时读取保存的玩家数据
/// </summary>
public class DataCenter : SingletonNoMono<DataCenter>
{
    private PlayerData mPlayerData;

    public PlayerData PlayerData
    {
        get
        {
            if (mPlayerData == null)
            {
                string path = PlayerData.GetSavePath();
                mPlayerData = File.Exists(path) ? JsonMapper.ToObject<PlayerData>(File.ReadAllText(path)) : new PlayerData();
            }
            return mPlayerData;
        }
        set { mPlayerData = value; }
    }
}

/// <summary>
/// 玩家数据
/// </summary>
public class PlayerData
{
    public int curEndlessTaskID = 1;
    public int CurEndlessTaskCnt;
    /// <summary>
    /// 在线挑战任务状态：2 达成，3 已领取
    /// </summary>
    public Dictionary<int, int> EndlessState = new Dictionary<int, int>();
    public bool GuideAllFinish;

    public static string GetSavePath()
    {
        return Path.Combine(Application.persistentDataPath, "PlayerData.json");
    }

    public void SaveConfigData()
    {
        File.WriteAllText(GetSavePath(), JsonMapper.ToJson(this));
    }

    public void ExecuteEndlessTask()
    {
        // Sets state 2 only when the task has no state yet, so a claimed task (3) stays claimed.
        // For example, count 5 against missionCount 5 marks it, but count 4 does not. An ID
        // missing from the config throws.
        if (CurEndlessTaskCnt >= ConfigDataT<MissionNoEndData>.dataMap[curEndlessTaskID].missionCount && !EndlessState.ContainsKey(curEndlessTaskID))
        {
            EndlessState[curEndlessTaskID] = 2;
        }
    }
}
