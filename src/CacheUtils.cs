/// <summary>
/// Where the game's art is cached.
/// </summary>
public sealed class CacheUtils : SingletonData<CacheUtils>
{
    /// <summary>
    /// Urls of art inside the UI packages start with this (FairyGUI's scheme); others are files.
    /// </summary>
    public const string URL_PREFIX = "ui://";
}
