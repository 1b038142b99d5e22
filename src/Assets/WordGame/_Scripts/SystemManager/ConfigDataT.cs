/*
 * Loads each row type's table once, on first use, from the JSON file named after T, keyed by
 * integer ID.
 */
using System.Collections.Generic;
using LitJson;

/// <summary>
/// 配置表：第一次使用时从 Data/Json/Config/表名.json 读取
/// </summary>
public class ConfigDataT<T>
{
    public static Dictionary<int, T> dataMap = Load();

    private static Dictionary<int, T> Load()
    {
        ResTextAsset tJson = ObjectLoader.LoadTextAsset("Data/Json/Config/" + typeof(T).Name + ".json");
        // A missing file gives null here, and the failed static initialiser then leaves this T's
        // table unusable.
        Dictionary<int, T> map = JsonMapper.ToObject<Dictionary<int, T>>(tJson.pText.text);
        tJson.Destroy();
        return map;
    }
}

/// <summary>
/// 在线挑战任务配置
/// </summary>
public class MissionNoEndData
{
    public int missionTypeId;
    public int missionCount;
}
