/*
 * A named event bus: Register chains the handlers for each name, and Run calls them all with the
 * data. EndlessTaskData is one such message.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 消息中心：Run把数据传给按名字注册的每个处理者
/// </summary>
public class MessageCenter
{
    private Dictionary<string, Delegate> mHandlers = new Dictionary<string, Delegate>();

    public void Register<T>(string name, Action<T> handler)
    {
        Delegate handlers;
        mHandlers.TryGetValue(name, out handlers);
        // Handlers under one name must share the same T, or Delegate.Combine throws.
        mHandlers[name] = Delegate.Combine(handlers, handler);
    }

    public void Run<T>(string name, T data)
    {
        Delegate handlers;
        // An unknown name is ignored; calling Run with a T other than the registered one fails the
        // cast.
        if (mHandlers.TryGetValue(name, out handlers))
        {
            ((Action<T>)handlers)(data);
        }
    }
}

public class BindingDataBase
{
    public enum ClassType
    {
        EndlessTaskUpdate
    }
}

/// <summary>
/// 在线挑战任务更新消息
/// </summary>
public class EndlessTaskData : BindingDataBase
{
    public EnumDataDef.EndlessTaskType taskType;
    public int count;

    public EndlessTaskData(EnumDataDef.EndlessTaskType taskType, int count)
    {
        this.taskType = taskType;
        this.count = count;
    }
}
