/// <summary>
/// Data collection of unlock states with a linear lookup by system key, returning the first match
/// or null.
/// </summary>
public class UnlockSystemDataRoot : SimpleDataRoot<UnlockSystemConfig, UnlockSystemData, UnlockSystemConfigRoot>
{
    public UnlockSystemData getUnlockSystemData(string key)
    {
        foreach(var val in this.dataList)
        {
            if(val.config.system == key)
            {
                return val;
            }
        }

        return null;
    }
}
