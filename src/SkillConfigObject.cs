/*
 * Reads a skill's canInterrupt, canPause and canPreventBy id lists from a parameter dictionary and
 * turns each string entry into an int hash. It then caches whether each list has entries, so
 * callers can test the flags instead of checking null and length.
 */
using System.Collections.Generic;

public class SkillConfigObject
{
    public int[] canInterrupt;
    public int[] canPause;
    public int[] canPreventBy;

    public bool canInterruptExist;
    public bool canPauseExist;
    public bool canPreventByExist;
    
    public SkillConfigObject(Dictionary<string, object> parameters)
    {
        canInterrupt = getList(DictionaryConvert.listValue(parameters, "canInterrupt"));
        canPause = getList(DictionaryConvert.listValue(parameters, "canPause"));
        canPreventBy = getList(DictionaryConvert.listValue(parameters, "canPreventBy"));

        canInterruptExist = canInterrupt != null && canInterrupt.Length > 0;
        canPauseExist = canPause != null && canPause.Length > 0;
        canPreventByExist = canPreventBy != null && canPreventBy.Length > 0;
    }

    // 因为表里所有数字型字段都要当作字符串读出来用，数字会被强制类型转换成浮点
    // 所以这里数字要拿出来过一遍hash，得到整型的值
    private int[] getList(List<object> os)
    {
        // Missing and empty lists both become null, which the Exist flags treat as absent.
        if (os == null || os.Count == 0)
        {
            return null;
        }

        List<int> result = new List<int>();
        // Each entry is cast to string, so a non-string entry throws InvalidCastException.
        foreach (string it in os)
        {
            result.Add(it.GetHashCode());
        }
        return result.ToArray();
    }
}
