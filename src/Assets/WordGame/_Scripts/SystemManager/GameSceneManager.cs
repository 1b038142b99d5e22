/*
 * Changes scenes behind a loading panel. LoadAsyncScene saves player data, shows the panel and
 * starts DoLoadAsynceScene as a coroutine. That coroutine loads the scene named by the SCENE_NAME
 * entry with activation held back and animates a percentage bar. It then activates the scene,
 * notifies SystemManager and GameStateManager, and calls FinishChangeScene to remove the panel.
 * The per-frame update also quits the game on Escape once the guide reports all steps finished.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 场景切换管理器
/// </summary>
public class GameSceneManager : SystemBase
{
    private static object mLock = new object();
    private static GameSceneManager mInstance = null;

    public static GameSceneManager Instance
    {
        get
        {
            lock (mLock)
            {
                if (mInstance == null)
                {
                    mInstance = new GameSceneManager();
                }
                return mInstance;
            }
        }
    }

    private MSLoadingPanel mLoadingPanel;
    private float mProcess = 0;
    /// <summary>
    /// Upper bound for the last phase of the loading bar; LoadAsyncScene resets it to 50 and
    /// SetTargetProcess changes it.
    /// </summary>
    private int mTargetProcess = 50;

    protected override void OnSystemUpdate(float deltaTime)
    {
        base.OnSystemUpdate(deltaTime);

        if ((Input.GetKeyDown(KeyCode.Escape))&&(MSGuideManager.Instance.IsAllFinish()))
        {
            SingletonNoMono<SystemCaller>.Instance.QuitGame();
        }
    }

    public void SetTargetProcess(int targetVal)
    {
        mTargetProcess = targetVal;
    }

    public void LoadAsyncScene(ParamTable pt)
    {
        //保存游戏数据
        DataCenter.Instance.PlayerData.SaveConfigData();
        mLoadingPanel = UIManager.Instance.CreateAndGetUIPage<MSLoadingPanel>(null, null);
        if (null != mLoadingPanel)
        {
            mLoadingPanel.Show();
        }
        mTargetProcess = 50;
        GameInterface.Instance.DoCoroutine(new MonoCoroutine(DoLoadAsynceScene), pt);
    }

    public IEnumerator DoLoadAsynceScene(ParamTable pt)
    {
        Debug.Log("1");
        yield return new WaitForEndOfFrame();
        Debug.Log("2");
        System.GC.Collect();
        Debug.Log("3");
        yield return new WaitForEndOfFrame();
        Debug.Log("4");
        string targetScene = pt.GetString("SCENE_NAME");
        // The whole load runs only when a panel was created; without one the coroutine ends and
        // the scene is not changed.
        if (null != mLoadingPanel)
        {
            GameInterface.Instance.OnLevelGoingUnload();
            AsyncOperation asyn = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(targetScene);
            // While activation is held back, Unity stops the reported progress at 0.9, which is
            // why the wait loop below tests against 0.9 rather than 1.
            asyn.allowSceneActivation = false;
            Debug.Log("5");
            yield return new WaitForEndOfFrame();
            Debug.Log("5.01");
            int displayShow = 0;
            if (AudioManager.Instance.IsAudioPlaying("Background1") == false)
            {
                AudioManager.Instance.PlayAudio("Background1", null,
                    true, true, EnumDataDef.AudioType.BgMusic, 0f);
                Debug.Log("5.02");
            }
            Debug.Log("5.03");
            // First phase: the bar climbs by 1 per frame from 0 to 10, whatever the load state.
            while (displayShow < 10)
            {
                displayShow = Mathf.Clamp(displayShow + 1, 0, 10);
                mLoadingPanel.SetLoadingPercentage(displayShow);
                yield return new WaitForEndOfFrame();
                Debug.Log("5." + displayShow);
            }

            Debug.Log("6");
            // Second phase: one point per frame while loading, capped at 50; a load that finishes
            // quickly can leave the bar at, say, 14 when this loop exits.
            while (asyn.progress < 0.9f)
            {
                mProcess = asyn.progress;
                displayShow = Mathf.Clamp(displayShow + 1, 0, 50);
                //设置进度条
                mLoadingPanel.SetLoadingPercentage(displayShow);
                yield return new WaitForEndOfFrame();
            }

            //切换到新场景.
            asyn.allowSceneActivation = true;
            yield return new WaitForEndOfFrame();

            SingletonNoMono<SystemManager>.Instance.OnLevelWasLoaded(UnityEngine.SceneManagement.SceneManager.sceneCount);
            yield return new WaitForEndOfFrame();

            GameStateManager.Instance.PreloadingRes();
            // The loop ends only when displayShow reaches 100, but each step is clamped to
            // mTargetProcess. It therefore waits at the cap until SetTargetProcess sets 100: with
            // the default 50, the bar climbs to 50 and holds there.
            while (displayShow < 100)
            {
                displayShow = Mathf.Clamp(displayShow + 1, 0, mTargetProcess);
                mLoadingPanel.SetLoadingPercentage(displayShow);
                yield return new WaitForEndOfFrame();
            }

            yield return new WaitForEndOfFrame();

            GameStateManager.Instance.FinishLoadingScene();
            yield return new WaitForEndOfFrame();

            FinishChangeScene();
        }
    }

    /// <summary>
    /// Clearing mLoadingPanel after deleting it makes later calls do nothing.
    /// </summary>
    public void FinishChangeScene()
    {
        if (null != mLoadingPanel)
        {
            mLoadingPanel.Hide();
            UIManager.Instance.DeleteUI(mLoadingPanel);
            mLoadingPanel = null;
        }
    }
}
