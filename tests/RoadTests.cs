/*
 * These tests cover lane changes at the road's edges and what happens when a running car reaches
 * props. A coin within reach is collected once and a farther one stays. A boss prop brings in its
 * boss beside the car. Objects left active are destroyed because the engine's state carries over
 * between tests.
 */
using UnityEngine;
using Xunit;

public class RoadTests
{
    [Fact]
    public void LaneChangesStayWithinTheEdges()
    {
        RoadChecker road = new RoadChecker();
        Assert.True(road.ChangeSide(1));
        Assert.True(road.ChangeSide(1));
        Assert.True(road.IsMaxRightSide());
        Assert.False(road.ChangeSide(1));
        // A change past the right edge is refused and keeps the index at 2.
        Assert.Equal(2, road.pCurrentIndex);
        Assert.True(road.ChangeSide(0));

        for (int i = 0; i < 4; i++)
        {
            road.ChangeSide(-1);
        }
        Assert.True(road.IsMaxLeftSide());
        Assert.Equal(-1, road.pLastChangeSide);
        // At x = -5 only a change to the right may go on; at x = -9 a change to the left may.
        Assert.True(road.CanGoOnChange(new Vector3(-5, 0, 0), 1));
        Assert.False(road.CanGoOnChange(new Vector3(-5, 0, 0), -1));
        Assert.True(road.CanGoOnChange(new Vector3(-9, 0, 0), -1));

        // x = 5.5 maps to index 1 and clears the last change. From there, one step right reaches
        // the edge.
        road.ResetRoadPos(new Vector3(5.5f, 0, 0));
        Assert.Equal(1, road.pCurrentIndex);
        Assert.Equal(0, road.pLastChangeSide);
        Assert.True(road.ChangeSide(1));
        Assert.False(road.ChangeSide(1));
    }

    [Fact]
    public void TheRunningCarCollectsACoinWithinReachOnce()
    {
        Play.RunningCar(new Vector3(0, 0, 100));
        SmallGoldProp coin = new GameObject("Coin").AddComponent<SmallGoldProp>();
        // 3 up and 3 ahead is within reach; 6 ahead is not.
        coin.transform.position = new Vector3(0, 3, 103);
        SmallGoldProp far = new GameObject("FarCoin").AddComponent<SmallGoldProp>();
        far.transform.position = new Vector3(0, 0, 106);
        coin.Init();
        far.Init();
        int coins = GameData.Instance.CoinVoiceIndex;

        Play.Frames(2);

        Assert.Equal(coins + 1, GameData.Instance.CoinVoiceIndex);
        // The time is that of the first frame, 0.25 - 0.125, so the second frame does not collect
        // the coin again.
        Assert.Equal(Time.time - 0.125f, GameData.Instance.GetCoinTime);
        Assert.False(coin.gameObject.activeSelf);
        Assert.True(far.gameObject.activeSelf);
        Object.Destroy(far.gameObject);
    }

    [Fact]
    public void ABossPropWithinReachBringsItsBossBesideTheCar()
    {
        Play.RunningCar(new Vector3(5, 0, 300));
        BossProp prop = new GameObject("BossProp").AddComponent<BossProp>();
        prop.transform.position = new Vector3(5, 0, 302);
        prop.CreateBossId = 2;
        prop.Init();

        Engine.Frame(0.125f);

        Assert.False(prop.gameObject.activeSelf);
        // Find takes the single active MonsterBoss, so the boss killed in BossTests, being
        // inactive, does not count.
        MonsterBoss boss = Play.Find<MonsterBoss>();
        // 5 + 15 = 20, the same side offset that boss 1 keeps in BossTests.
        Assert.Equal(new Vector3(20, 0, 300), boss.transform.position);
        Assert.Equal(300, Play.Field<int>(boss, "mCurrentHP"));
        Assert.Equal(EBossLogicType.Enter, Play.Field<BossLogic>(boss, "mCurrentLogic").pLogicType);
        Object.Destroy(boss.gameObject);
    }
}
