/*
 * Binds the unlock-system config and data roots to SimpleDataHandler, adding only the module name
 * "unlockSystem".
 */
using GameLib;

/// <summary>
/// 解锁系统玩法handler
/// </summary>
public class UnlockSystemDataHandler : SimpleDataHandler<UnlockSystemConfigRoot, UnlockSystemDataRoot, UnlockSystemDataHandler>
{
    public override string module
    {
        get
        {
            // 策划设计的解锁系统玩法的id
            return "unlockSystem";
        }
    }
}
