/// <summary>
/// Boss配置
/// </summary>
public class BossData
{
    public int hp;
    public int enterLogic;
    public int deadLogic;
    public float height;
}
