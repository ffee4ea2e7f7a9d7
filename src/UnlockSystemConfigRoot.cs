/// <summary>
/// Config collection of UnlockSystemConfig entries with no added behaviour.
/// </summary>
public class UnlockSystemConfigRoot : SimpleConfigRoot<UnlockSystemConfig>
{
}
