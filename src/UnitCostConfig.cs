/*
 * Cost definition that adds a userLevel map, converting each string key and value of the optional
 * userLevel dictionary to ints. Without that dictionary, the map stays empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class UnitCostConfig : UnitBaseConfig
{
    public Dictionary<int, int> userLevel { get; private set; }

    public UnitCostConfig(Dictionary<string, object> parameters, int calType = UnitCalculate.CostContainsBuy) : base(parameters, calType)
    {
        userLevel = new Dictionary<int, int>();
        Dictionary<string, object> data = parameters.dictionaryValue<string, object>("userLevel", null);
        if (data != null)
        {
            foreach(KeyValuePair<string, object> item in data)
            {
                // Keys that convert to the same int keep the last value written.
                userLevel[ObjectConvert.toInt(item.Key)] = ObjectConvert.toInt(item.Value);
            }
        }
    }
}
