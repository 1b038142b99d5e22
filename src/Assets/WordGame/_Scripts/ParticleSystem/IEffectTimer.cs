/// <summary>
/// 特效定时器接口
/// </summary>
public interface IEffectTimer
{
}
