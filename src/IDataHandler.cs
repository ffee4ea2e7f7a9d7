/// <summary>
/// Contract for reloading user data and configs, saving cache, prefix clears, and changing
/// language.
/// </summary>
public interface IDataHandler
{
    void ReloadUserData();

    void SaveCacheData();

    void ClearGameDataByPrefix();

    void ReloadConfigByPrefix();

    void ReloadUserDataByPrefix();

    void ChangeLanguage();
}
