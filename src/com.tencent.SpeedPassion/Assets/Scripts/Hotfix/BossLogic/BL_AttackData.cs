/// <summary>
/// Two plain records that each hold only an integer id.
/// </summary>
public class BL_AttackData
{
    public int id;
}

public class BL_DeadData
{
    public int id;
}
