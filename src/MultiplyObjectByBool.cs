/*
 * Combines named boolean inputs with a base value using OR or AND, and recomputes result from
 * scratch after each set.
 */
using System.Collections.Generic;
using UnityEngine;

public class MultiplyObjectByBool
{
    private Dictionary<string, bool> _ps = null;
    public bool result;
    private bool _baseValue;
    private int _calculate;

    public MultiplyObjectByBool(bool baseValue = false, int calculate = UnitCalculate.Or)
    {
        _baseValue = baseValue;
        _calculate = calculate;
        _ps = new Dictionary<string, bool>();
        reset();
    }

    public void set(string key, bool value)
    {
        // Setting an existing key replaces its value, so each key contributes once.
        _ps[key] = value;
        reset();
    }

    void reset()
    {
        result = _baseValue;
        foreach(KeyValuePair<string, bool> item in _ps)
        {
            // Any other calculate code leaves result at the base. For example, base false with Or
            // and entries true and false gives true, while And with a false base stays false.
            if (_calculate == UnitCalculate.Or)
            {
                result = result || item.Value;
            }
            else if (_calculate == UnitCalculate.And)
            {
                result = result && item.Value;
            }
        }
    }
}
