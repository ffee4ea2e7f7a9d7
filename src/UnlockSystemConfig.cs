/*
 * Config entry for one unlockable system: its system key, the threshold values it is checked
 * against, and a condition type mapped from a string through UnlockSystemType.Types.
 */
using System.Collections.Generic;
using UnityEngine;

public class UnlockSystemType
{
    public const int Chapter = 0;
    public const int Level = 1;
    public const int ChapterBattleCount = 2;
    public const int Company = 3;

    /// <summary>
    /// Config files name the Chapter type "stage" and the ChapterBattleCount type
    /// "stageBattleCount".
    /// </summary>
    public static Dictionary<string, int> Types = new Dictionary<string, int>() {
        { "stage", Chapter },
        { "level", Level },
        { "stageBattleCount", ChapterBattleCount },
        { "company", Company },
    };
}

public class UnlockSystemConfig : NSConfigObject
{
    public string system { get; private set; }
    public int chapter { get; private set; }
    public int company { get; private set; }
    public int level { get; private set; }
    public int battleCount { get; private set; }
    public int type { get; private set; }

    public override void initializeByParameters(Dictionary<string, object> parameters)
    {
        base.initializeByParameters(parameters);

        this.system = DictionaryConvert.stringValue(parameters, "system", null);
        this.chapter = DictionaryConvert.intValue(parameters, "chapter");
        this.company = DictionaryConvert.intValue(parameters, "company");
        this.level = DictionaryConvert.intValue(parameters, "level");
        this.battleCount = DictionaryConvert.intValue(parameters, "battleCount");

        string typeString = DictionaryConvert.stringValue(parameters, "type", "chapter");
        // The type string is looked up in Types to get one of the integer constants above.
        this.type = DictionaryConvert.intValue(UnlockSystemType.Types, typeString);
    }
}
