/*
 * Pickup that, when collected, recycles itself, marks itself triggered and spawns the configured
 * boss.
 */
using UnityEngine;

public class BossProp : PropsBase
{
    [SerializeField]
    public int CreateBossId;
    protected override void OnGetItem(float sqrtDis)
    {
        Recycle(true);
        mTrigger = true;
        CreateBattleSpaceManager.Instance.CreateBoss(CreateBossId);
    }
}
