/// <summary>
/// 障碍物基类
/// </summary>
public abstract class ObstacleBase : ItemBase
{
    public abstract void BeAttack(int hpDecrease);
}
