using System;
using System.Collections.Generic;
using FairyGUI;

/// <summary>
/// Loads the FairyGUI packages by name and keeps a count of their users: a package is added on its first use
/// and removed when its last user lets it go.
/// </summary>
public static class CacheManager
{
    public const string PackageFolder = "UI/";

    private static Dictionary<string, int> _packageCounts = new Dictionary<string, int>();

    public static void AddPackage(string packageName, Action<UnityEngine.Object> callback = null)
    {
        int count;
        _packageCounts.TryGetValue(packageName, out count);
        if (count == 0)
        {
            UIPackage.AddPackage(PackageFolder + packageName);
        }
        _packageCounts[packageName] = count + 1;
        if (callback != null)
        {
            callback(null);
        }
    }

    public static void RemovePackage(string packageName)
    {
        int count;
        if (!_packageCounts.TryGetValue(packageName, out count))
        {
            return;
        }
        if (count <= 1)
        {
            _packageCounts.Remove(packageName);
            UIPackage.RemovePackage(packageName);
        }
        else
        {
            _packageCounts[packageName] = count - 1;
        }
    }
}
