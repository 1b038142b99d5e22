using System.IO;
using UnityEngine;
using Xunit;

public class BossTests
{
    [Fact]
    public void TheBossFollowsTheCarChangesLogicsAndDiesAtZeroHp()
    {
        // This fills the singleton's config before the boss is made, so the Attack logic with id 2
        // below finds its data.
        SingletonNoMono<BossLogicAttackCfgReader>.Instance.LoadCfg();
        CarBase car = Play.RunningCar(new Vector3(0, 0, 500));
        MonsterBoss boss = CreateBattleSpaceManager.Instance.CreateBoss(1);
        BossLogic enter = Play.Field<BossLogic>(boss, "mCurrentLogic");
        Assert.True(enter.pIsActive);

        car.transform.position = new Vector3(-5, 0, 520);
        Engine.Frame(0.125f);
        // After one frame the boss sits 15 units to the side at the car's z: x = -5 + 15 = 10.
        Assert.Equal(new Vector3(10, 0, 520), boss.transform.position);

        boss.ActivityLogic(EBossLogicType.Stand, 1);
        BossLogic stand = Play.Field<BossLogic>(boss, "mCurrentLogic");
        Assert.Equal(EBossLogicType.Stand, stand.pLogicType);
        Assert.False(enter.pIsActive);
        boss.ActivityLogic(EBossLogicType.Taunt, 1);
        boss.ActivityLogic(EBossLogicType.Stand, 1);
        // Going back to Stand must give the same instance, so each logic type is kept rather than
        // rebuilt.
        Assert.Same(stand, Play.Field<BossLogic>(boss, "mCurrentLogic"));
        boss.ActivityLogic(EBossLogicType.Attack, 2);
        Assert.Equal(2, Play.Field<BL_Attack>(boss, "mCurrentLogic").pData.id);
        Assert.Contains("Logic Type Error", Play.Errors(delegate { boss.ActivityLogic(EBossLogicType.Enter, 7); }));

        boss.BeAttack(30);
        Assert.Equal(70, Play.Field<int>(boss, "mCurrentHP"));
        Assert.True(boss.gameObject.activeSelf);
        // 500 is more than the 70 left, yet HP stops at 0 instead of going negative.
        boss.BeAttack(500);
        Assert.Equal(0, Play.Field<int>(boss, "mCurrentHP"));
        Assert.Equal(EBossLogicType.Dead, Play.Field<BossLogic>(boss, "mCurrentLogic").pLogicType);
        Assert.False(boss.gameObject.activeSelf);
    }

    [Fact]
    public void TheAttackConfigGivesEachIdItsDataAndLogsAMissingFile()
    {
        BossLogicAttackCfgReader reader = new BossLogicAttackCfgReader();
        reader.LoadCfg();
        Assert.Equal(1, reader.GetData(1).id);
        Assert.Equal(2, reader.GetData(2).id);
        Assert.Null(reader.GetData(99));
        reader.ClearCfg();
        Assert.Null(reader.GetData(1));

        string path = Path.Combine(Application.dataPath, "Data/Json/BossLogic/Attack/Attack.json");
        // The file is moved aside to force the failure and restored in finally, so later tests
        // still find it.
        File.Move(path, path + ".away");
        try
        {
            Assert.Contains("BL_Attack Load Failed", Play.Errors(reader.LoadCfg));
        }
        finally
        {
            File.Move(path + ".away", path);
        }
    }
}
