/*
 * Holds the gift-pack singleton and a per-dialog helper that drives the dialog's particle effects.
 * GiftManager keeps a gift state and a completion callback; its open, preload and remove methods
 * have empty bodies. IsOpenGiftUIAfterReborn always returns true and GetGiftType always returns
 * 63. GiftControlObject references one gift dialog's widgets and five effect slots, each holding a
 * target transform, an id and the EffectSometing returned by MiscUIAnimationManager. StartEffect
 * launches slots, TimeControl advances them by real time, and StopEffect stops every slot with a
 * non-zero id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


public class GiftManager : MonoSingleton<GiftManager>
{
    #region 变量

    public EnumDataDef.GiftState giftState; //礼包状态（请不要滥用）

    public Action GiftOpenOverCallBack;

    #endregion

    #region 预加载

    public void PreloadPage()
    {

    }

    public void PreloadPage_Select()
    {

    }

    #endregion

    #region 大礼包区域

    public void ChangeGiftState(EnumDataDef.GiftState state)
    {
       
    }

    /// <summary>
    /// 二周目开始之前打开礼包
    /// </summary>
    public void OpenGiftBeforeSecondPassStart()
    {

    }

    /// <summary>
    /// 宠物界面第一次打开礼包
    /// </summary>
    public void PetUIFirstOpenGift()
    {

    }

    /// <summary>
    /// 第一次通关道具不够大礼包
    /// </summary>
    public void FirstPassPropGift()
    {
    }

    /// <summary>
    /// 第一次通关道具不够礼包二
    /// </summary>
    public void FirstPassPropSecondGift()
    {
    }

    /// <summary>
    /// 每日或角色界面第一次打开礼包
    /// </summary>
    /// <param name="state"></param>
    public void GetDailyOrCharaUIFirstOpenGift(EnumDataDef.GiftState state)
    {
    }

    /// <summary>
    /// 第二关卡打开礼包
    /// </summary>
    public void SecondPassPropGift()
    {
    }

    /// <summary>
    /// 第二关卡打开礼包二
    /// </summary>
    public void SecondPassPropSecondGift()
    {
    }

    /// <summary>
    /// 第三关卡打开礼包
    /// </summary>
    public void ThirdPassPropGift()
    {
    }

    /// <summary>
    /// 第三关卡打开礼包二 
    /// </summary>
    public void ThirdPassSecondPropGift()
    {
    }

    /// <summary>
    /// 钻石和道具都不够
    /// </summary>
    public void DiamondAndGiftUnEnough()
    {
    }

    /// <summary>
    /// 第四关卡打开礼包
    /// </summary>
    public void FourthPassPropGift()
    {
    }

    /// <summary>
    /// 第四关卡打开礼包二
    /// </summary>
    public void FourthPassPropSecondGift()
    {
    }

    #endregion

    #region 重生礼包区域

    public bool IsOpenGiftUIAfterReborn()
    {
        return true;
    }

    /// <summary>
    /// 重生礼品Type,做礼品区分
    /// </summary>
    /// <returns></returns>
    public int GetGiftType()
    {
        return 63;
    }

    /// <summary>
    /// 角色买礼包界面
    /// </summary>
    /// <param name="roleId"></param>
    public void OpenSignleCharaGiftUI(int roleId)
    {
    }

    /// <summary>
    /// 宠物买礼包界面
    /// </summary>
    /// <param name="petId"></param>
    public void OpenSignlePetGiftUI(int petId)
    {
    }

    public void ExcuteGiftOverCallBack()
    {
    }

    #endregion
    
    #region 新手礼包区域

    public void GetBeautifulGift()
    {
    }

    public void GetThirdPassFirstWinGift()
    {
    }

    public void GetMaxLevelUpGift()
    {
    }

    /// <summary>
    /// 删除宠物礼包
    /// </summary>
    public void RemovePetGift()
    {
    }

    /// <summary>
    /// 删除角色礼包
    /// </summary>
    public void RemoveRoleGift(int id)
    {
    }

    #endregion

}


/// <summary>
/// 特效的组合类：方便数据传递
/// </summary>
public class EffectSometing
{
    /// <summary>
    /// Id returned by MiscUIAnimationManager.PlayEffect; GiftControlObject treats 0 as no effect
    /// played.
    /// </summary>
    public int EffectID;
    /// <summary>
    /// Particle system of the played effect; may be null, which TimeControl checks before
    /// simulating it.
    /// </summary>
    public ParticleSystem pSystem;
}


/// <summary>
/// 特效控制类：包括特效名、transform、等等
/// </summary>
public class EffectControl
{
    public Transform TfEffect;
    public int TfEffectID = 0;

    public EffectSometing ESome = new EffectSometing();
}


public class GiftControlObject
{
    public UIBoxBase uiBoxBase;

    public UIImage GiftBG;

    public UIButton SureBtn;

    public UIImage ButtonInfo;

    public UIButton CancelBtn;

    public UIImage BGTitle;

    public UIImage PayInfo;

    public UIImage AdInfo;

    public UIImage InfoDetail;

    public List<UIImageTextDot> ImageTextList = new List<UIImageTextDot>();

    public PackagePaymentInfo ppInfo;

    public Transform tfContext;

    public UIImage IconFirstImg;

    public UIText TXTID;

    public Timer ShowTime;

    public UIImage LinquBtnSpace;

    public Transform EffectTf;
    public Transform EffectTf2;
    public Transform EffectTf3;
    public Transform EffectTf_Btn;
    public Transform EffectTf_Bg;

    /// <summary>
    /// Each id starts at 0 and is filled when its slot's effect is played; StopEffect skips slots
    /// still at 0.
    /// </summary>
    public int EffectTfID = 0;
    public int EffectTfID2 = 0;
    public int EffectTfID3 = 0;
    public int EffectTfID_Btn = 0;
    public int EffectTfID_Bg = 0;

    /// <summary>
    /// Read from GameGlobalData when each object is constructed, so later changes to that global
    /// value do not reach existing objects.
    /// </summary>
    public float showTime = SingletonNoMono<GameGlobalData>.Instance.multipleGiftVanishTime;
    public bool SureClick;

    public Dictionary<int, int> propDictionary = new Dictionary<int, int>();

    /// <summary>
    /// The holders are created up front so TimeControl can read pSystem before any effect has
    /// played; each is replaced by the object PlayEffect returns.
    /// </summary>
    public EffectSometing effSomething1 = new EffectSometing();
    public EffectSometing effSomething2 = new EffectSometing();
    public EffectSometing effSomething3 = new EffectSometing();
    public EffectSometing effSomething_Btn = new EffectSometing();
    public EffectSometing effSomething_Bg = new EffectSometing();

    public void InitOnCreate(UIBoxBase uiboxbase, int type = 0)
    {

    }

    public void Init(UIBoxBase uiboxbase)
    {
        uiBoxBase = uiboxbase;
    }

    /// <summary>
    /// The coroutines run on GameInterface because this class is not a MonoBehaviour and cannot
    /// start them itself; this starts the main, button and background slots.
    /// </summary>
    public void StartEffect()
    {
        GameInterface.Instance.StartCoroutine(StartMethod(0));

        GameInterface.Instance.StartCoroutine(StartMethod_Btn(0));

        GameInterface.Instance.StartCoroutine(StartMethod_Bg(0));
    }

    public void StopEffect()
    {
        // A zero id means that slot never played, so there is nothing to stop.
        if (EffectTfID != 0)
            MiscUIAnimationManager.Instance.StopEffect(EffectTfID);

        if (EffectTfID2 != 0)
            MiscUIAnimationManager.Instance.StopEffect(EffectTfID2);

        if (EffectTfID3 != 0)
            MiscUIAnimationManager.Instance.StopEffect(EffectTfID3);

        if (EffectTfID_Btn != 0)
            MiscUIAnimationManager.Instance.StopEffect(EffectTfID_Btn);

        if (EffectTfID_Bg != 0)
            MiscUIAnimationManager.Instance.StopEffect(EffectTfID_Bg);
    }

    public void PayInfoWithButtonControl()
    {
    }

    public void TimeControl()
    {
        // ShowTime is advanced by hand with unscaled time, so it counts real seconds whatever
        // Time.timeScale is.
        if(ShowTime != null)
            ShowTime.Update(Time.unscaledDeltaTime);

        // Only in the GameScreen scene are the particle systems stepped by hand. Simulate with the
        // unscaled delta, children included and no restart, advances them by real time, so they
        // keep moving while the game's time scale is zero or slowed.
        if(Application.loadedLevelName == "GameScreen")
        {
            if (effSomething_Bg.pSystem != null)
            {
                effSomething_Bg.pSystem.Simulate(Time.unscaledDeltaTime, true, false);
            }
            if(effSomething1.pSystem != null)
            {
                effSomething1.pSystem.Simulate(Time.unscaledDeltaTime, true, false);
            }
            if (effSomething3.pSystem != null)
            {
                effSomething3.pSystem.Simulate(Time.unscaledDeltaTime, true, false);
            }
            if (effSomething_Btn.pSystem != null)
            {
                effSomething_Btn.pSystem.Simulate(Time.unscaledDeltaTime, true, false);
            }
        }
    }

    IEnumerator StartMethod(float clipLength)
    {

        // clipLength is the delay in seconds before the effect plays; StartEffect passes 0.
        yield return new WaitForSeconds(clipLength);
        // The returned holder replaces the one created up front, and its id is copied so
        // StopEffect can find it.
        effSomething1 = MiscUIAnimationManager.Instance.PlayEffect(EffectTf, "Prefabs/Effects/libao_01",
          new Vector3(0.002777263f, 0.002777263f, 360f), uiBoxBase, true, false);
        EffectTfID = effSomething1.EffectID;
    }

    IEnumerator StartMethod2(float clipLength)
    {

        yield return new WaitForSeconds(clipLength);
        effSomething2 = MiscUIAnimationManager.Instance.PlayEffect(EffectTf2, "Prefabs/Effects/libao_04",
            new Vector3(1f, 1f, 1f), uiBoxBase, true, false);
        EffectTfID2 = effSomething2.EffectID;
    }

    IEnumerator StartMethod_Btn(float clipLength)
    {

        yield return new WaitForSeconds(clipLength);
        effSomething_Btn = MiscUIAnimationManager.Instance.PlayEffect(EffectTf_Btn, "Prefabs/Effects/libao_04",
            new Vector3(1f, 1f, 1f), uiBoxBase, true, false);
        EffectTfID_Btn = effSomething_Btn.EffectID;
    }

    IEnumerator StartMethod_Bg(float clipLength)
    {

        yield return new WaitForSeconds(clipLength);
        effSomething_Bg = MiscUIAnimationManager.Instance.PlayEffect(EffectTf_Bg, "Prefabs/Effects/40092",
            new Vector3(1f, 1f, 1f), uiBoxBase, true, true);
        EffectTfID_Bg = effSomething_Bg.EffectID;

    }

    /// <summary>
    /// Plays the effect on EffectTf3 and returns its id without storing it in EffectTfID3; a caller
    /// that wants StopEffect to stop it must assign that field.
    /// </summary>
    public int PlayGetEffect()
    {
        effSomething3 = MiscUIAnimationManager.Instance.PlayEffect(EffectTf3,
        "Prefabs/Effects/libao_02", new Vector3(1f, 1f, 360f), uiBoxBase, false, false);

        return effSomething3.EffectID;
    }
}
