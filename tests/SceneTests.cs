/*
 * These tests load scenes through GameStateManager and play frames until the loading panel is
 * gone. The first checks the loaded scene, the music, and the save file written on the way. The
 * second checks how the endless task counts coin messages, reports them, saves progress and marks
 * finished tasks.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class SceneTests
{
    [Fact]
    public void ChangeGameStateLoadsTheSceneThroughItsLoadingPanel()
    {
        // Deleting the save first means the File.Exists check at the end proves this load wrote
        // it.
        File.Delete(PlayerData.GetSavePath());

        MSLoadingPanel panel = Play.LoadScene(EGameState.GSEndless, "GameScreen");

        Assert.Equal(100, panel.pLoadingPercentage);
        Assert.False(panel.gameObject.activeSelf);
        Assert.Equal("GameScreen", Application.loadedLevelName);
        Assert.Equal(EGameState.GSEndless, GameStateManager.Instance.pCurrentGS.pGameState);
        Assert.True(AudioManager.Instance.IsAudioPlaying("Background1"));
        Assert.True(File.Exists(PlayerData.GetSavePath()));
    }

    [Fact]
    public void EndlessTaskCountsItsOwnTypeInEndlessAndIsMarkedAtItsTarget()
    {
        DataCenter.Instance.PlayerData = new PlayerData();
        GameData.Instance.CurEndlessTaskCnt = 0;
        List<EndlessTaskData> received = new List<EndlessTaskData>();
        SingletonNoMono<MessageCenter>.Instance.Register<EndlessTaskData>("EndlessTaskUpdate", received.Add);

        // In the Menu state a GetCoin message must not count, and in endless a KillBoss message
        // must not count either.
        Play.LoadScene(EGameState.GSNone, "Menu");
        EndlessTaskManager.Instance.SendTaskMsg(EnumDataDef.EndlessTaskType.GetCoin);
        Play.LoadScene(EGameState.GSEndless, "GameScreen");
        EndlessTaskManager.Instance.SendTaskMsg(EnumDataDef.EndlessTaskType.KillBoss);
        Assert.Equal(0, GameData.Instance.CurEndlessTaskCnt);
        Assert.Empty(received);

        EndlessTaskManager.Instance.SendTaskMsg(EnumDataDef.EndlessTaskType.GetCoin, 2);
        Assert.Equal(2, GameData.Instance.CurEndlessTaskCnt);
        Assert.Equal(EnumDataDef.EndlessTaskType.GetCoin, received[0].taskType);
        Assert.Equal(2, received[0].count);

        // Saving at a count of 2 stores nothing. After one more coin, the save stores 2 under task
        // 1.
        EndlessTaskManager.Instance.SaveEndlessData();
        Assert.Empty(DataCenter.Instance.PlayerData.EndlessState);
        EndlessTaskManager.Instance.SendTaskMsg(EnumDataDef.EndlessTaskType.GetCoin);
        EndlessTaskManager.Instance.SaveEndlessData();
        Assert.Equal(2, DataCenter.Instance.PlayerData.EndlessState[1]);

        // Finishing task 1 turns its entry to 3. Task 2 has no entry, so finishing it adds none.
        EndlessTaskManager.Instance.FinishEndlessTask(1);
        EndlessTaskManager.Instance.FinishEndlessTask(2);
        Assert.Equal(3, DataCenter.Instance.PlayerData.EndlessState[1]);
        Assert.False(DataCenter.Instance.PlayerData.EndlessState.ContainsKey(2));
    }
}
