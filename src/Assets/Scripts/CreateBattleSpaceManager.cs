/*
 * Builds a boss on a new GameObject named "Boss" plus its ID, gives it that ID's BossData row,
 * then initialises it.
 */
using UnityEngine;

/// <summary>
/// 战斗空间管理器
/// </summary>
public class CreateBattleSpaceManager : SingletonNoMono<CreateBattleSpaceManager>
{
    public MonsterBoss CreateBoss(int bossId)
    {
        MonsterBoss boss = new GameObject("Boss" + bossId).AddComponent<MonsterBoss>();
        // An ID with no BossData row throws KeyNotFoundException.
        boss.SetBossData(ConfigDataT<BossData>.dataMap[bossId]);
        boss.Init();
        return boss;
    }
}
