/// <summary>
/// Ad settings shared by the ad code. Global.Awake copies whether the user is in China.
/// </summary>
public static class AdsConfig
{
    public static bool isChinaUser;
}
