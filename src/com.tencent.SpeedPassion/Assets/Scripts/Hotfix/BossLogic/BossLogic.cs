/// <summary>
/// A boss goes through logic phases (entering, standing, taunting, attacking and dying), and each
/// is a BossLogic subclass that fixes its type in its constructor. A logic is given its ID and its
/// boss and then Init is called; after that, Active and Deactive switch it on and off, and Destroy
/// detaches it. BL_Attack reads its attack data by ID in Init, so SetLogicId must come first.
/// BL_Dead recycles and hides its boss when activated.
/// </summary>
public enum EBossLogicType
{
    Enter,
    Stand,
    Taunt,
    Attack,
    Dead
}

/// <summary>
/// Boss逻辑基类：记住它的Boss、ID和是否激活
/// </summary>
public class BossLogic
{
    protected EBossLogicType mLogicType;
    protected int mLogicId;
    protected MonsterBoss mMonster;
    protected bool mIsActive = false;

    public EBossLogicType pLogicType
    {
        get { return mLogicType; }
    }

    public int pLogicId
    {
        get { return mLogicId; }
    }

    public bool pIsActive
    {
        get { return mIsActive; }
    }

    public void SetLogicId(int logicId)
    {
        mLogicId = logicId;
    }

    public void AttachMonster(MonsterBoss monster)
    {
        mMonster = monster;
    }

    public virtual void Init()
    {
    }

    public virtual void Active()
    {
        mIsActive = true;
    }

    public virtual void Deactive()
    {
        mIsActive = false;
    }

    public virtual void Destroy()
    {
        mIsActive = false;
        // Drops the boss reference; the logic keeps its ID and type.
        mMonster = null;
    }
}

public class BL_Enter : BossLogic
{
    public BL_Enter()
    {
        mLogicType = EBossLogicType.Enter;
    }
}

public class BL_Stand : BossLogic
{
    public BL_Stand()
    {
        mLogicType = EBossLogicType.Stand;
    }
}

public class BL_Taunt : BossLogic
{
    public BL_Taunt()
    {
        mLogicType = EBossLogicType.Taunt;
    }
}

public class BL_Attack : BossLogic
{
    private BL_AttackData mData;

    public BL_Attack()
    {
        mLogicType = EBossLogicType.Attack;
    }

    public BL_AttackData pData
    {
        get { return mData; }
    }

    public override void Init()
    {
        base.Init();
        mData = SingletonNoMono<BossLogicAttackCfgReader>.Instance.GetData(mLogicId);
    }
}

/// <summary>
/// 死亡逻辑：激活时回收Boss
/// </summary>
public class BL_Dead : BossLogic
{
    public BL_Dead()
    {
        mLogicType = EBossLogicType.Dead;
    }

    public override void Active()
    {
        base.Active();
        // Requires an attached boss: before AttachMonster or after Destroy, mMonster is null here.
        mMonster.Recycle(true);
    }
}
