/*
 * Parses a value definition from a dictionary into ranged base values, ranged base extras, a rate
 * and a per-level list of extra values. It then evaluates the extra part for a given level
 * according to calType. Each base and base-extra entry holds a min and a max, and callers pick an
 * entry by index and interpolate inside it with a rate. The constructor also records the largest
 * max, with its index, and the smallest min over each list, so callers can compute effect bounds.
 */
using System.Collections.Generic;
using UnityEngine;

public class UnitBaseConfig
{
    public int calType;

    /// <summary>
    /// Shortcut for the first range at rate 1, which evaluates to that range's max.
    /// </summary>
    public double baseValue { get { return getBaseValue(0, 1); } }
    public double getBaseValue(int index, float rate)
    {
        // Indexes past the end are clamped to the last range; only the upper end is clamped.
        return baseValues[Mathf.Min(index, baseValues.Count - 1)].value(rate);
    }
    public List<UnitBaseRangeConfig> baseValues { get; private set; }

    public double baseExtra { get { return getBaseExtra(0, 1); } }
    public double getBaseExtra(int index, float rate)
    {
        return baseExtras[Mathf.Min(index, baseExtras.Count - 1)].value(rate);
    } 
    public List<UnitBaseRangeConfig> baseExtras { get; private set; }
    public double rateValue { get; private set; }
    public List<double> extraValue { get; private set; }
    public double firstExtraValue { get { return extraValue[0]; } }

    public int maxBaseIndex { get; private set; }
    public double maxBaseValue { get; private set; }
    public double minBaseValue { get; private set; }
    public int maxBaseExtraIndex { get; private set; }
    public double maxBaseExtra { get; private set; }
    public double minBaseExtra { get; private set; }

    public UnitBaseConfig(Dictionary<string, object> parameters, int calType = UnitCalculate.EffectAddMultiply)
    {
        baseValues = parameters.objectListValue<UnitBaseRangeConfig>("base");
        // When "base" holds no range list, a single number is read instead and turned into a fixed
        // range with equal min and max, so the list is never empty.
        if (baseValues.Count == 0)
        {
            double baseValue = parameters.doubleValue("base");
            var rangeConfig = new UnitBaseRangeConfig();
            rangeConfig.initializeByData(baseValue, baseValue);
            baseValues.Add(rangeConfig);
        }
        maxBaseValue = double.MinValue;
        minBaseValue = double.MaxValue;
        maxBaseIndex = 0;
        int baseIndex = 0;
        foreach (UnitBaseRangeConfig item in baseValues)
        {
            // Strict greater-than keeps the first index when several ranges share the same max.
            if (item.max > maxBaseValue)
            {
                maxBaseValue = item.max;
                maxBaseIndex = baseIndex;
            }
            minBaseValue = Mathd.Min(minBaseValue, item.min);
            baseIndex++;
        }

        baseExtras = parameters.objectListValue<UnitBaseRangeConfig>("baseExtra");
        if (baseExtras.Count == 0)
        {
            // The single-number fallback for baseExtra is 1 when the key is absent.
            double baseExra = parameters.doubleValue("baseExtra", 1);
            var rangeConfig = new UnitBaseRangeConfig();
            rangeConfig.initializeByData(baseExra, baseExra);
            baseExtras.Add(rangeConfig);
        }
        maxBaseExtra = double.MinValue;
        minBaseExtra = double.MaxValue;
        maxBaseExtraIndex = 0;
        int baseExIndex = 0;
        foreach (UnitBaseRangeConfig item in baseExtras)
        {
            if (item.max > maxBaseExtra)
            {
                maxBaseExtra = item.max;
                maxBaseExtraIndex = baseExIndex;
            }
            minBaseExtra = Mathd.Min(minBaseExtra, item.min);
            baseExIndex++;
        }

        rateValue = parameters.doubleValue("rate", 1);
        extraValue = parameters.doubleListValue("extra");
        // A scalar "extra" becomes a one-entry list, so the last entry can always be read.
        if (extraValue.Count == 0)
        {
            extraValue.Add(parameters.doubleValue("extra"));
        }
        this.calType = calType;
    }

    /// <summary>
    /// level counts steps. Steps beyond the list reuse its last entry.
    /// </summary>
    public double getExtraValue(int level)
    {
        if (calType == UnitCalculate.EffectAddMultiply)
        {
            // Sums the first level entries, then adds the last entry once per extra step. Extras
            // [1,2] at level 4 give 1+2+2*2 = 7, and level 0 gives 0.
            double result = 0;
            int endlv = Mathf.Min(extraValue.Count, level);
            for (int index = 0; index < endlv; index++)
            {
                result += extraValue[index];
            }
            if (level > extraValue.Count)
            {
                result += (extraValue[extraValue.Count - 1] * (level - extraValue.Count));
            }
            return result;
        }
        else if (calType == UnitCalculate.EffectMultiplyPow)
        {
            // Product variant: extras [2,3] at level 4 give 2*3*3^2 = 54, and level 0 or below
            // gives 1.
            double result = 1;
            int endlv = Mathf.Min(extraValue.Count, level);
            for (int index = 0; index < endlv; index++)
            {
                result *= (extraValue[index]);
            }
            if (level > extraValue.Count)
            {
                result *= Mathd.Pow(extraValue[extraValue.Count - 1], (level - extraValue.Count));
            }
            return result;
        }
        else if (calType == UnitCalculate.EffectMultiplyPowExtra)
        {
            // Both remaining modes return a single entry chosen by level, clamped to the last
            // entry.
            return extraValue[Mathf.Min(extraValue.Count - 1, level)];
        }
        else if (calType == UnitCalculate.EffectAddNExtra)
        {
            return extraValue[Mathf.Min(extraValue.Count - 1, level)];
        }
        // Unknown calType codes yield 0.
        return 0;
    }
}
