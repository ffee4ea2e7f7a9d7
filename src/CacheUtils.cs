using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Where the game's art is cached.
/// </summary>
public sealed class CacheUtils : SingletonData<CacheUtils>
{
    /// <summary>
    /// Urls of art inside the UI packages start with this (FairyGUI's scheme); others are files.
    /// </summary>
    public const string URL_PREFIX = "ui://";

    private Dictionary<string, Texture2D> _imageTextures;

    protected override void OnInit()
    {
        _imageTextures = new Dictionary<string, Texture2D>();
    }

    /// <summary>
    /// The image file at <paramref name="url"/> (such as a picture Global.SaveSharePrice saved) as a texture,
    /// read once and then kept; null when there is no such image.
    /// </summary>
    public Texture2D AddImageTexture(string url)
    {
        Texture2D texture;
        if (_imageTextures.TryGetValue(url, out texture))
        {
            return texture;
        }
        if (string.IsNullOrEmpty(url) || url.StartsWith(URL_PREFIX) || !File.Exists(url))
        {
            return null;
        }
        texture = new Texture2D(2, 2);
        if (!texture.LoadImage(File.ReadAllBytes(url)))
        {
            return null;
        }
        _imageTextures[url] = texture;
        return texture;
    }
}
