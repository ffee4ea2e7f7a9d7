/*
 * Integer accumulator that combines keyed int values with a base value by addition or
 * multiplication, and recomputes result on every set. It offers no get, no clear and no additive
 * update.
 */
using System.Collections.Generic;
using UnityEngine;

public class MultiplyObjectByInt
{
    private Dictionary<string, int> _ps = null;
    public int result;
    private int _baseValue;
    private int _calculate;

    public MultiplyObjectByInt(int baseValue = 1, int calculate = UnitCalculate.Mul)
    {
        _baseValue = baseValue;
        _calculate = calculate;
        _ps = new Dictionary<string, int>();
        reset();
    }

    public void set(string key, int value)
    {
        _ps[key] = value;
        reset();
    }
    
    void reset()
    {
        result = _baseValue;
        foreach(KeyValuePair<string, int> item in _ps)
        {
            if (_calculate == UnitCalculate.Add)
            {
                result += item.Value;
            }
            else if (_calculate == UnitCalculate.Mul)
            {
                // For example, base 1 with entries 2 and 4 gives 8 under Mul and 7 under Add.
                result *= item.Value;
            }
        }
    }
}
