/*
 * Entry point for captures: adds a fresh ShareScreenshotsBehaviour to Global's GameObject on every
 * call and hands it the target and callback.
 */
using System;
using FairyGUI;
using UnityEngine;

/// <summary>
/// 截图
/// </summary>
public class ShareScreenshotsTextHelper
{
    /// <summary>
    /// 截图，生成纹理
    /// </summary>
    /// <param name="dObject"></param>
    /// <param name="callback"></param>
    public static void Screenshots(GObject dObject, Action<Texture2D> callback)
    {
        ShareScreenshotsBehaviour item = GetOrCreateItem();
        if (item == null)
        {
            return;
        }
        item.screenshots(dObject, callback);
    }
    
    private static ShareScreenshotsBehaviour GetOrCreateItem()
    {
        GameObject gameObject = Global.Instance.gameObject;
        if (gameObject == null)
        {
            return null;
        }
        // A new component per call lets overlapping captures run independently; each one destroys
        // itself when done.
        return gameObject.AddComponent<ShareScreenshotsBehaviour>();
    }
}
