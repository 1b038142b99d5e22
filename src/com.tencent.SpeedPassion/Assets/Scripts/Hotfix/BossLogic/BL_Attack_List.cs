/*
 * Holds the list of boss attack entries that the JSON config deserializes into; Clear empties it
 * in place.
 */
using System.Collections.Generic;
using LitJson;

public class BL_Attack_List
{
    public List<BL_AttackData> attackDataList;

    public void Clear()
    {
        if (attackDataList != null)
        {
            attackDataList.Clear();
        }
    }
}
