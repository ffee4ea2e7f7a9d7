/*
 * Reads an integer limit from the parameter dictionary after base initialization, with 0 passed as
 * the fallback.
 */
using UnityEngine;
using System.Collections.Generic;

public class AccountSwitchConfig : NSConfigObject
{
    public int limit { get; private set; }


    public override void initializeByParameters(Dictionary<string, object> parameters)
    {
        base.initializeByParameters(parameters);

        limit = DictionaryConvert.intValue(parameters, "limit", 0);
    }

}
