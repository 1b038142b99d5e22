/*
 * Coin pickup that, only once initialised and untriggered, records pickup time, advances the coin
 * sound index and recycles.
 */
using UnityEngine;

public class SmallGoldProp : PropsBase
{
    protected override void OnGetItem(float sqrtDis)
    {
        if (mInit && !mTrigger)
        {
            GameData.Instance.GetCoinTime = Time.time;
            GameData.Instance.CoinVoiceIndex++;
            Recycle(true);
            mTrigger = true;
        }
    }
}
