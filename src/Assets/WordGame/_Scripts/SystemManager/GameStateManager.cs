/// <summary>
/// Switching state takes two steps. ChangeGameState keeps the new state as pending and asks
/// GameSceneManager to load the scene, passing its name under SCENE_NAME. FinishLoadingScene then
/// makes the pending state current. PreloadingRes loads the boss attack config before setting the
/// target progress to 100.
/// </summary>
public enum EGameState
{
    GSNone,
    GSEndless
}

public class GameState
{
    private EGameState mGameState;

    public GameState(EGameState state)
    {
        mGameState = state;
    }

    public EGameState pGameState
    {
        get { return mGameState; }
    }
}

/// <summary>
/// 游戏状态管理器：切换状态时加载它的场景，场景加载完成后状态生效
/// </summary>
public class GameStateManager : SingletonNoMono<GameStateManager>
{
    private GameState mCurrentGS = new GameState(EGameState.GSNone);
    private GameState mNextGS;

    public GameState pCurrentGS
    {
        get { return mCurrentGS; }
    }

    public void ChangeGameState(EGameState state, string sceneName)
    {
        mNextGS = new GameState(state);
        ParamTable pt = new ParamTable();
        pt["SCENE_NAME"] = sceneName;
        GameSceneManager.Instance.LoadAsyncScene(pt);
    }

    /// <summary>
    /// 预加载配置，完成后进度条可以走到100
    /// </summary>
    public void PreloadingRes()
    {
        SingletonNoMono<BossLogicAttackCfgReader>.Instance.LoadCfg();
        GameSceneManager.Instance.SetTargetProcess(100);
    }

    public void FinishLoadingScene()
    {
        // If no ChangeGameState came first, the current state becomes null.
        mCurrentGS = mNextGS;
    }
}
