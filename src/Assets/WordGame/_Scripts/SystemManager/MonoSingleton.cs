/*
 * MonoSingleton<T> keeps the T whose Awake ran last and creates a GameObject with a T when none
 * exists. SingletonNoMono<T> makes one plain T lazily, under a lock.
 */
using UnityEngine;

/// <summary>
/// 挂在游戏对象上的单例：Awake时创建的那个，没有则新建一个挂着T的游戏对象
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    private static T mInstance = null;

    public static T Instance
    {
        get
        {
            if (mInstance == null)
            {
                // This relies on Awake running inside AddComponent; a subclass that overrides
                // Awake must call base.Awake, or Instance stays null.
                new GameObject(typeof(T).Name).AddComponent<T>();
            }
            return mInstance;
        }
    }

    protected virtual void Awake()
    {
        mInstance = (T)this;
    }
}

/// <summary>
/// 不挂游戏对象的单例
/// </summary>
public class SingletonNoMono<T> where T : class, new()
{
    private static object mLock = new object();
    private static T mInstance = null;

    public static T Instance
    {
        get
        {
            lock (mLock)
            {
                if (mInstance == null)
                {
                    mInstance = new T();
                }
                return mInstance;
            }
        }
    }
}
