using System;
using UnityEngine;

/// <summary>
/// Fetches a JSON text from a web address and hands it to the callback (null when there is
/// nothing to fetch). This build has no web transport: only an empty address, which is what
/// CommonConfig.GetIPInfoURL holds, is answered, with null.
/// </summary>
public static class WWWGetJsonTextHelper
{
    public static void LoadJsonText(string url, Action<object> callback)
    {
        if (!string.IsNullOrEmpty(url))
        {
            Debug.LogWarning("WWWGetJsonTextHelper: no web transport for " + url);
        }
        callback(null);
    }
}
