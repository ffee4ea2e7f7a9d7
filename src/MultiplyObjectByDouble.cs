/*
 * Keeps named double entries and folds them into result, either summing them onto the base (Add)
 * or multiplying the base by them (Mul, the default, with base 1). Every set or clear rebuilds
 * result from the base.
 */
using System.Collections.Generic;
using UnityEngine;

public class MultiplyObjectByDouble
{
    private Dictionary<string, double> _ps = null;
    public double result;
    private double _baseValue;
    private int _calculate;

    public MultiplyObjectByDouble(double baseValue = 1, int calculate = UnitCalculate.Mul)
    {
        _baseValue = baseValue;
        _calculate = calculate;
        _ps = new Dictionary<string, double>();
        reset();
    }

    public void set(string key, double value, bool byAdd = false)
    {
        // With byAdd, the new value is added to the stored one, so set("a", 2, true) after
        // set("a", 3) stores 5. A missing key counts as 0.
        _ps[key] = value + (byAdd ? get(key) : 0);
        reset();
    }

    public double get(string key)
    {
        double result = 0;
        _ps.TryGetValue(key, out result);
        return result;
    }

    void reset()
    {
        result = _baseValue;
        foreach(KeyValuePair<string, double> item in _ps)
        {
            if (_calculate == UnitCalculate.Add)
            {
                result += item.Value;
            }
            else if (_calculate == UnitCalculate.Mul)
            {
                // Under Mul, any entry of 0 zeroes the result. Codes other than Add and Mul leave
                // result at the base.
                result *= item.Value;
            }
        }
    }

    public void clear()
    {
        // Dropping every entry returns result to the base value.
        _ps.Clear();
        reset();
    }
}
