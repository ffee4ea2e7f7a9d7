/*
 * Configuration object whose values dictionary is built from the types list. Each type names a
 * UnitValueConfig subclass, which is created through DataUtils.getObject and initialised from the
 * sub-dictionary under the type's key, with that type's cost and effect modes.
 */
using System.Collections.Generic;

public class UnitConfig : NSConfigObject
{
    public Dictionary<string, UnitValueConfig> values { get; private set; }

    /// <summary>
    /// Subclasses supply the list. initializeValues iterates it, so it must be a non-null array by
    /// the time initialize runs.
    /// </summary>
    public virtual UnitValueType[] types
    {
        get
        {
            return null;
        }
    }

    public override void initialize(string key, Dictionary<string, object> parameters)
    {
        base.initialize(key, parameters);
        // When the config is loaded from a keyed table, the key doubles as the numeric id.
        id = ObjectConvert.toInt(key);
        initializeValues(parameters);
    }
    public override void initialize(Dictionary<string, object> parameters)
    {
        base.initialize(parameters);
        id = parameters.intValue("id");
        initializeValues(parameters);
    }
    void initializeValues(Dictionary<string, object> parameters)
    {
        values = new Dictionary<string, UnitValueConfig>();
        foreach (UnitValueType item in types)
        {
            UnitValueConfig config = SingletonData<DataUtils>.Instance.getObject<UnitValueConfig>(item.className);
            config.initialize(parameters.dictionaryValue<string, object>(item.key), item.cost, item.effect);
            values[item.key] = config;
        }
    }
}
