/*
 * UIBoxBase shows and hides a page by activating its GameObject, and MSLoadingPanel also holds a
 * loading percentage. UIManager creates each page as a hidden child GameObject and tracks it;
 * DeleteUI forgets the page and destroys it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 界面基类
/// </summary>
public class UIBoxBase : MonoBehaviour
{
    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}

/// <summary>
/// 加载界面
/// </summary>
public class MSLoadingPanel : UIBoxBase
{
    private int mLoadingPercentage;

    public int pLoadingPercentage
    {
        get { return mLoadingPercentage; }
    }

    public void SetLoadingPercentage(int percentage)
    {
        mLoadingPercentage = percentage;
    }
}

/// <summary>
/// 界面管理器
/// </summary>
public class UIManager : SingletonNoMono<UIManager>
{
    private List<UIBoxBase> mPages = new List<UIBoxBase>();

    /// <summary>
    /// 在parent下创建一个隐藏的界面，名字为pageName，没有则为T的名字
    /// </summary>
    public T CreateAndGetUIPage<T>(Transform parent, string pageName) where T : UIBoxBase
    {
        GameObject page = new GameObject(pageName ?? typeof(T).Name);
        page.transform.parent = parent;
        // Hidden before the component is added, so the page stays hidden until Show is called.
        page.SetActive(false);
        T box = page.AddComponent<T>();
        mPages.Add(box);
        return box;
    }

    public void DeleteUI(UIBoxBase box)
    {
        mPages.Remove(box);
        // Destroys the whole page object, not just the component.
        Object.Destroy(box.gameObject);
    }
}
