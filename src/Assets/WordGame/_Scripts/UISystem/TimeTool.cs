/*
 * Lazily created singleton that starts System.Timers timers and keeps them in a list so AutoStop
 * can stop and dispose all of them at once.
 */
using System.Collections.Generic;
using System.Timers;

public class TimeTool
{
   private static object mLock = new object();
    private static TimeTool mInstance = null;

    public static TimeTool Instance
    {
        get
        {
            lock (mLock)
            {
                if (mInstance == null)
                {
                    mInstance = new TimeTool();
                }
                return mInstance;
            }
        }
    }
    List<System.Timers.Timer> timers = new List<System.Timers.Timer>();

  public  System.Timers.Timer CreatBackCount(double totalSeconds,ElapsedEventHandler backCallFun)
    {
        // totalSeconds becomes milliseconds, so 2.5 gives 2500. The timer repeats each interval
        // until stopped, and Elapsed runs on a thread-pool thread, so the callback must not touch
        // Unity objects directly.
        System.Timers.Timer _timer = new System.Timers.Timer(1000 * totalSeconds);
        _timer.Start();
        _timer.Elapsed += backCallFun;
        timers.Add(_timer);
        return _timer;
    }
   
    /// <summary>
    /// 结束时间tools
    /// </summary>
    public void AutoStop()
    {
        for (int i=0;i<timers.Count;i++)
        { 
            timers[i].Stop();
            timers[i].Dispose();
        }
        timers.Clear();
    }
}
