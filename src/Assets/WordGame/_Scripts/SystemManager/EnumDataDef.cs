/// <summary>
/// Groups the enums for endless task types, audio types and gift states.
/// </summary>
public class EnumDataDef
{
    public enum EndlessTaskType
    {
        None,
        GetCoin,
        KillBoss
    }

    public enum AudioType
    {
        BgMusic
    }

    public enum GiftState
    {
        None
    }
}
