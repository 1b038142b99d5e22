/*
 * Loads boss attack entries from a JSON text asset and looks them up by id. InternalLoadCfg
 * replaces mList with the parsed object and then frees the text asset. InternalClearCfg empties
 * the list but keeps the object, so later GetData calls find nothing until the next load.
 */
using UnityEngine;
using LitJson;

public class BossLogicAttackCfgReader : CfgCollector
{
    //配置文件位置
    const string CONFIG_PATH = "Data/Json/BossLogic/Attack/Attack.json";

    BL_Attack_List mList = new BL_Attack_List();

    protected override void InternalLoadCfg()
    {
        base.InternalLoadCfg();

        ResTextAsset tJson = ObjectLoader.LoadTextAsset(CONFIG_PATH);
        if (tJson != null)
        {
            // The parsed object replaces the default instance, whose attackDataList is null until
            // this runs.
            mList = JsonMapper.ToObject<BL_Attack_List>(tJson.pText.text);
            tJson.Destroy();
        }
        else
        {
            Logger.Error("BL_Attack Load Failed!!!! path=" + CONFIG_PATH);
            return;
        }
    }

    protected override void InternalClearCfg()
    {
        base.InternalClearCfg();

        if (mList != null)
        {
            mList.Clear();
        }
    }

    /// <summary>
    /// 获取指定ID的配置数据
    /// </summary>
    public BL_AttackData GetData(int id)
    {
        if (mList == null)
            return null;

        // Linear scan in file order; the first entry with a matching id is returned, so later
        // entries with the same id are never reached.
        for (int i = 0; i < mList.attackDataList.Count; i++)
        {
            if (mList.attackDataList[i].id == id)
            {
                return mList.attackDataList[i];
            }
        }

        return null;
    }

}
