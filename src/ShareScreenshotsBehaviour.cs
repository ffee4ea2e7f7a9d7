/*
 * Captures a FairyGUI object into a Texture2D with a one-shot component: the coroutine switches
 * the display object to painting mode, waits a frame, copies its render texture into a new
 * Texture2D, leaves painting mode and destroys the component. The callback takes ownership of the
 * texture; with no callback it is destroyed at once. CustomLoader resolves external GLoader URLs
 * from Resources first and then from CacheUtils, and CustomLoaderBinder installs it as the loader
 * type.
 */
using System;
using System.Collections;
using FairyGUI;
using UnityEngine;

/// <summary>
/// 截图
/// </summary>
public class ShareScreenshotsBehaviour : MonoBehaviour
{
    private GObject _Object;
    private Action<Texture2D> _callback; 
    public void screenshots(GObject dObject, Action<Texture2D> callback)
    {
        _Object = dObject;
        _callback = callback;
        // Started by name so the StopCoroutine calls with the same string match it.
        StartCoroutine("startScreenshots");
    }

    private IEnumerator startScreenshots()
    {
        // A missing or disposed target ends the capture without calling the callback; the
        // component still removes itself.
        if (_Object == null || _Object.displayObject == null || _Object.isDisposed)
        {
            StopCoroutine("startScreenshots");
            Destroy(this);
            yield break;
        }
        DisplayObject dObject = _Object.displayObject;
        // 进入截屏绘制模式
        dObject.EnterPaintingMode(1025);
        // 等待一帧，因为新创建的截屏图形Graphics会在第二帧开始工作
        yield return null;
        // paintingGraphics.texture是一个RenderTexture
        RenderTexture captureRT = (RenderTexture)dObject.paintingGraphics.texture.nativeTexture;
        var width = captureRT.width;
        var height = captureRT.height;
        var screenshot = new Texture2D(width, height, TextureFormat.ARGB32, false);
        RenderTexture.active = captureRT;
        screenshot.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        screenshot.Apply();
        // 调用回调函数
        if (_callback != null)
        {
            _callback(screenshot);
        }
        else
        {
            Destroy(screenshot);
            screenshot = null;
        }
        // 退出截屏绘制模式
        dObject.LeavePaintingMode(1025);
        
        StopCoroutine("startScreenshots");
        Destroy(this);
    }

    private void OnDestroy()
    {
        Debug.Log("ShareScreenshotsBehaviour 释放了");
    }
}

public class CustomLoader : GLoader
{
    protected override void LoadExternal()
    {
        Texture2D texture = (Texture2D)Resources.Load(url, typeof(Texture2D));
        if (texture != null)
        {
            onExternalLoadSuccess(new NTexture(texture));
        }
        else
        {
            texture = SingletonData<CacheUtils>.Instance.AddImageTexture(url);
            if (texture!=null)
            {
                onExternalLoadSuccess(new NTexture(texture));
            }else
            {
                 onExternalLoadFailed();
            }
        }
    }

    protected override void FreeExternal(NTexture texture)
    {
    }
}

public class CustomLoaderBinder
{
    public static void BindAll()
    {
        UIObjectFactory.SetLoaderExtension(typeof(CustomLoader));
    }
}
