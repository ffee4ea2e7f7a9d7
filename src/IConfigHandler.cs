/// <summary>
/// Contract for a config source: load, report loaded, and switch language.
/// </summary>
public interface IConfigHandler
{
    bool configLoaded { get; }

    void LoadConfig();

    void ChangeLanguage();
}
