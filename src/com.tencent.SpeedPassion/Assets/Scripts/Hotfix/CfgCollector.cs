/*
 * CfgCollector gives config readers public LoadCfg and ClearCfg methods that call overridable
 * hooks. ObjectLoader reads a text file under Application.dataPath into a ResTextAsset, whose
 * Destroy only drops its reference. Logger passes errors on to Debug.LogError.
 */
using System.IO;
using UnityEngine;

/// <summary>
/// 配置读取基类
/// </summary>
public class CfgCollector
{
    public void LoadCfg()
    {
        InternalLoadCfg();
    }

    public void ClearCfg()
    {
        InternalClearCfg();
    }

    protected virtual void InternalLoadCfg()
    {
    }

    protected virtual void InternalClearCfg()
    {
    }
}

public class ObjectLoader
{
    /// <summary>
    /// 读取 Application.dataPath 下的文本文件，没有则为null
    /// </summary>
    public static ResTextAsset LoadTextAsset(string path)
    {
        string fullPath = Path.Combine(Application.dataPath, path);
        // A missing file gives null, not an exception, so callers must check for it.
        return File.Exists(fullPath) ? new ResTextAsset(new TextAsset(File.ReadAllText(fullPath))) : null;
    }
}

public class ResTextAsset
{
    private TextAsset mText;

    public ResTextAsset(TextAsset text)
    {
        mText = text;
    }

    public TextAsset pText
    {
        get { return mText; }
    }

    public void Destroy()
    {
        mText = null;
    }
}

public class Logger
{
    public static void Error(string message)
    {
        Debug.LogError(message);
    }
}
