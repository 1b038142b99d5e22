/*
 * Tests three shared singletons through their public calls: Escape in GameInterface leads to
 * Application.quitting only once the player's guide is finished, PoolsManager hands out and takes
 * back capped prefab copies, and TimeTool countdowns fire or are cancelled. Engine.Frame drives
 * frames with optional key presses.
 */
using System.Threading;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void EscapeQuitsThroughGameInterfaceOnceTheGuideIsFinished()
    {
        Assert.NotNull(GameInterface.Instance);
        int quits = 0;
        System.Action onQuit = delegate { quits++; };
        Application.quitting += onQuit;
        try
        {
            DataCenter.Instance.PlayerData.GuideAllFinish = false;
            Engine.Frame(0.125f, KeyCode.Escape);
            Assert.Equal(0, quits);

            DataCenter.Instance.PlayerData.GuideAllFinish = true;
            Engine.Frame(0.125f);
            Assert.Equal(0, quits);
            Engine.Frame(0.125f, KeyCode.Escape);
            Assert.Equal(1, quits);
        }
        finally
        {
            // Unhooking the counter keeps later quits from touching this closure.
            Application.quitting -= onQuit;
        }
    }

    [Fact]
    public void PoolsSpawnByNameAndKeyWithinTheirLimitTakeBackAndRelease()
    {
        PoolsManager pools = PoolsManager.Instance;
        GameObject prefab = new GameObject("Tile");
        pools.AddPrefabToPool("TestPool", pools.CreatePrefabItem(prefab.transform, 2), "tileKey");

        Transform byName = pools.GetPrefabFromPool("TestPool", "Tile");
        Transform byKey = pools.GetPrefabFromPool("TestPool", "tileKey");
        Assert.NotNull(byName);
        Assert.NotNull(byKey);
        Assert.NotSame(byName, byKey);
        Assert.True(byKey.gameObject.activeSelf);
        // With a limit of 2 and both copies out, a third request yields null, as does an
        // unregistered name or key.
        Assert.Null(pools.GetPrefabFromPool("TestPool", "Tile"));
        Assert.Null(pools.GetPrefabFromPool("TestPool", "unknown"));

        pools.ReturnPrfabToPool("TestPool", byName);
        Assert.False(byName.gameObject.activeSelf);
        pools.AddPrefabToPool("TestPool", pools.CreatePrefabItem(prefab.transform, 2), "otherKey");
        // The copy handed back is reused even when requested under a different key.
        Assert.Same(byName, pools.GetPrefabFromPool("TestPool", "otherKey"));

        pools.ReleasePools();
        // Releasing deactivates copies still out and drops the pool, so later requests find
        // nothing.
        Assert.False(byKey.gameObject.activeSelf);
        Assert.Null(pools.GetPrefabFromPool("TestPool", "Tile"));
    }

    [Fact]
    public void CountdownCallsBackAfterItsTimeAndAutoStopStopsIt()
    {
        ManualResetEventSlim called = new ManualResetEventSlim();
        TimeTool.Instance.CreatBackCount(0.05, delegate { called.Set(); });
        Assert.True(called.Wait(5000));
        TimeTool.Instance.AutoStop();

        ManualResetEventSlim stopped = new ManualResetEventSlim();
        TimeTool.Instance.CreatBackCount(0.2, delegate { stopped.Set(); });
        TimeTool.Instance.AutoStop();
        // AutoStop right after creation cancels the 0.2 s countdown, so waiting 600 ms sees no
        // callback.
        Assert.False(stopped.Wait(600));
    }
}
