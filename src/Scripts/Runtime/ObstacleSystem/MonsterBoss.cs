/*
 * A boss obstacle that stays at a fixed offset from the running role and runs its behaviour
 * through a list of BossLogic objects, with one of them active at a time. OnInit rebuilds the list
 * with the enter and dead logics from the boss data and activates the enter logic. ActivityLogic
 * switches between logics, creating stand, taunt and attack logics on first request and caching
 * them. BeAttack lowers HP and switches to the dead logic at zero, and each update snaps the
 * position to the ground under the offset point. SetBossData must be called before OnInit, which
 * reads the data.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MonsterBoss : ObstacleBase
{
    protected BossLogic mCurrentLogic;
    protected BossData mBossData;
    protected int mMaxHP;
    protected int mCurrentHP;
    protected List<BossLogic> mLogicList = new List<BossLogic>();
    protected Vector3 mMovePos = Vector3.zero;

    public Vector3 pMovePos { get { return mMovePos; } set { mMovePos = value; } }

    public void SetBossData(BossData data) { mBossData = data; }

    protected override void OnInit()
    {
        base.OnInit();

        // Destroys logics from an earlier init so a reused boss starts with only the two logics
        // built below.
        if (mLogicList.Count > 0)
        {
            for (int i = 0; i < mLogicList.Count; i++)
                mLogicList[i].Destroy();
            mLogicList.Clear();
        }

        BL_Enter logicEnter = new BL_Enter();
        logicEnter.SetLogicId(mBossData.enterLogic);
        logicEnter.AttachMonster(this);
        logicEnter.Init();
        mLogicList.Add(logicEnter);

        BL_Dead logicDead = new BL_Dead();
        logicDead.SetLogicId(mBossData.deadLogic);
        logicDead.AttachMonster(this);
        logicDead.Init();
        mLogicList.Add(logicDead);

        // Must come after both logics are added, because GetLogic finds the enter logic by
        // searching the list.
        ActivityLogic(EBossLogicType.Enter);

        // The boss starts 15 units along x from the role, e.g. a role at (100, 2, 0) puts it at
        // (115, 2, 0).
        mMovePos = new Vector3(15.0f, 0f, 0f);
        transform.position = RoleService.Instance.GetRunningRole().GetPos() + mMovePos;
        mMaxHP = mCurrentHP = mBossData.hp;
    }

    public override void BeAttack(int hpDecrease)
    {
        // Clamping keeps HP in range: with 10 HP a hit of 25 gives 0, and a negative decrease
        // cannot raise HP above the maximum.
        int newHP = Mathf.Clamp(mCurrentHP - hpDecrease, 0, mMaxHP);
        // Acts only when HP changes, so further hits at zero do not reactivate the dead logic.
        if (mCurrentHP != newHP)
        {
            mCurrentHP = newHP;
            if (0 >= mCurrentHP)
            {
                ActivityLogic(EBossLogicType.Dead);
            }
        }

        mCurrentHP = newHP;
    }

    /// <summary>
    /// The current logic is deactivated first; if no logic of that type exists, it stays recorded
    /// as current while deactivated.
    /// </summary>
    public void ActivityLogic(EBossLogicType logic)
    {
        if (mCurrentLogic != null)
        {
            mCurrentLogic.Deactive();
        }
        BossLogic nextLogic = GetLogic(logic);
        if (nextLogic != null)
        {
            nextLogic.Active();
            mCurrentLogic = nextLogic;
        }
    }

    /// <summary>
    /// Matches on both type and id; on a miss a new logic is created and cached so later calls with
    /// the same pair reuse it.
    /// </summary>
    public void ActivityLogic(EBossLogicType logic, int logicId)
    {
        if (mCurrentLogic != null)
        {
            mCurrentLogic.Deactive();
        }
        BossLogic nextLogic = GetLogic(logic, logicId);
        if (nextLogic == null)
        {
            switch (logic)
            {
                case EBossLogicType.Stand:
                    nextLogic = new BL_Stand();
                    nextLogic.AttachMonster(this);
                    nextLogic.SetLogicId(logicId);
                    nextLogic.Init();
                    break;
                case EBossLogicType.Taunt:
                    nextLogic = new BL_Taunt();
                    nextLogic.AttachMonster(this);
                    nextLogic.SetLogicId(logicId);
                    nextLogic.Init();
                    break;
                case EBossLogicType.Attack:
                    nextLogic = new BL_Attack();
                    nextLogic.AttachMonster(this);
                    nextLogic.SetLogicId(logicId);
                    nextLogic.Init();
                    break;
                default:
                    // Returns after the current logic was already deactivated, leaving no active
                    // logic.
                    Logger.Error("Logic Type Error!!!!!!!!!!!!!!!!!! type=" + logic);
                    return;
            }
            mLogicList.Add(nextLogic);
        }

        if (nextLogic != null)
        {
            nextLogic.Active();
            mCurrentLogic = nextLogic;
        }
    }

    /// <summary>
    /// Returns the first match in insertion order, ignoring the logic id.
    /// </summary>
    protected BossLogic GetLogic(EBossLogicType logic)
    {
        for (int i = 0; i < mLogicList.Count; i++)
            if (mLogicList[i].pLogicType == logic)
                return mLogicList[i];
        return null;
    }

    protected BossLogic GetLogic(EBossLogicType logic, int logicId)
    {
        for (int i = 0; i < mLogicList.Count; i++)
            if ((mLogicList[i].pLogicType == logic) && (mLogicList[i].pLogicId == logicId))
                return mLogicList[i];
        return null;
    }

    protected override void OnItemUpdate(float deltaTime)
    {
        base.OnItemUpdate(deltaTime);

        Vector3 posBase = RoleService.Instance.GetRunningRole().GetPos() + mMovePos;
        RaycastHit raycastHit;
        // Casts straight down from the offset point against the layer mask 8192. With ground at y
        // 3, offset y 0 and height 1.5, the boss sits at 4.5. On a miss it uses the offset y
        // alone.
        if (Physics.Raycast(posBase, Vector3.down, out raycastHit, float.MaxValue, 8192))
        {
            posBase.y = raycastHit.point.y + mMovePos.y + mBossData.height;
        }
        else
        {
            posBase.y = mMovePos.y;
        }
        transform.position = posBase;
    }
}
