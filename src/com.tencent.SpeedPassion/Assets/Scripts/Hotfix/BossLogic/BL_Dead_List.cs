/*
 * Holds the list of boss death entries; Clear empties the list in place and keeps the instance.
 */
using System.Collections.Generic;

public class BL_Dead_List
{
    public List<BL_DeadData> deadDataList;

    public void Clear()
    {
        if (deadDataList != null)
        {
            deadDataList.Clear();
        }
    }
}
