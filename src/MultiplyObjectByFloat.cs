/*
 * Float version of the keyed accumulator. Named values are either added to or multiplied into a
 * base value, and result is recomputed from all entries after each set or clear.
 */
using System.Collections.Generic;
using UnityEngine;

public class MultiplyObjectByFloat
{
    private Dictionary<string, float> _ps = null;
    public float result;
    private float _baseValue;
    private int _calculate;

    public MultiplyObjectByFloat(float baseValue = 1, int calculate = UnitCalculate.Mul)
    {
        _baseValue = baseValue;
        _calculate = calculate;
        _ps = new Dictionary<string, float>();
        reset();
    }

    public void set(string key, float value, bool byAdd = false)
    {
        // byAdd accumulates into the existing entry, so 1.5 added onto a stored 0.5 stores 2.
        // Without byAdd, the entry is overwritten.
        _ps[key] = value + (byAdd ? get(key):0);
        reset();
    }

    public float get(string key)
    {
        float result = 0;
        // A missing key yields 0 because TryGetValue writes the default value.
        _ps.TryGetValue(key, out result);
        return result;
    }

    void reset()
    {
        result = _baseValue;
        foreach(KeyValuePair<string, float> item in _ps)
        {
            if (_calculate == UnitCalculate.Add)
            {
                result += item.Value;
            }
            else if(_calculate == UnitCalculate.Mul)
            {
                result *= item.Value;
            }
        }
    }

    public void clear()
    {
        _ps.Clear();
        reset();
    }
}
