/// <summary>
/// 本局游戏数据
/// </summary>
public class GameData : SingletonNoMono<GameData>
{
    /// <summary>
    /// All fields start at zero in the one shared instance.
    /// </summary>
    public float GetCoinTime;
    public int CoinVoiceIndex;
    public int CurEndlessTaskCnt;
}
