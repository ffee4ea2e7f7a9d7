/*
 * Loads a set of UI packages through CacheManager and reports completion once through a
 * UILoadCallback. In synced mode the callback runs right after every package is requested.
 * Otherwise it runs after one load callback per package has arrived. Load must run before loaded
 * turns true, and RemovePackage releases the same package names.
 */
using FairyGUI;
using UnityEngine;

/**
 *  页面加载动态资源方法
 **/
class BaseUISource : IUISource
{

    /// component名字
    public string fileName { get; set; }

    /// 加载完成
    private bool _loaded = false;

    /// 同步加载
    private bool _synced;

    /// 加载的包
    private string[] _packages;

    /// 加载完成回调
    private UILoadCallback _callback;

    /// <summary>
    /// Counts asynchronous load callbacks received since the last Load, which resets it to zero.
    /// </summary>
    private int _packageLoadedCount;

    public bool loaded
    {
        get { return _loaded; }
    }

    public BaseUISource(bool synced, params string[] packages)
    {
        this._synced = synced;
        this._packages = packages;
    }

    public void Load(UILoadCallback callback)
    {
        this._loaded = false;
        this._callback = callback;
        this._packageLoadedCount = 0;
        if (this._synced)
        {
            for (var i = 0; i < this._packages.Length; i++)
            {
                CacheManager.AddPackage(this._packages[i], null);
            }
            this._loaded = true;
            this._callback();
        }
        else
        {
            for (var i = 0; i < this._packages.Length; i++)
            {
                CacheManager.AddPackage(this._packages[i], PackageLoadCallback);
            }
        }
    }

    private void PackageLoadCallback(Object asset)
    {
        _packageLoadedCount++;
        // Completion is judged by count alone, e.g. with three packages the callback fires on the
        // third arrival, whatever order they come in; with no packages nothing is requested, so no
        // callback arrives on this path.
        if (_packageLoadedCount >= _packages.Length)
        {
            this._loaded = true;
            this._callback();
        }
    }

    public void RemovePackage()
    {
        for (var i = 0; i < this._packages.Length; i++)
        {
            CacheManager.RemovePackage(this._packages[i]);
        }
    }
}
