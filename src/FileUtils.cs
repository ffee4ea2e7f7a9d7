using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Loads the game's files by name (with extension) from Assets/Resources.
/// </summary>
public sealed class FileUtils : SingletonData<FileUtils>
{
    /// <summary>
    /// The Resources path of a file: its name without the extension, '/'-separated.
    /// </summary>
    public string GetFullPath(string fileName)
    {
        string path = fileName.Replace('\\', '/');
        string ext = Path.GetExtension(path);
        return ext.Length > 0 ? path.Substring(0, path.Length - ext.Length) : path;
    }

    /// <summary>
    /// Text and bytes files come as TextAsset; null when there is no such file.
    /// </summary>
    public T LoadFromFile<T>(string fileName) where T : UnityEngine.Object
    {
        return Resources.Load<T>(GetFullPath(fileName));
    }

    public void LoadFromFileAsync<T>(string fileName, Action<T> callback) where T : UnityEngine.Object
    {
        ResourceRequest request = Resources.LoadAsync<T>(GetFullPath(fileName));
        request.completed += delegate (AsyncOperation operation) {
            callback?.Invoke(request.asset as T);
        };
    }
}
