/*
 * Describes one upgradable value: its effect definitions, its cost definition, its start level and
 * its max level. It computes cost and effect for any level. Effects are read for each key in
 * effectKeys, which subclasses can extend, and the entry named "effect" becomes the default
 * effect. Most formulas pass level minus the start level to UnitBaseConfig.getExtraValue, and the
 * totals sum per-level results from the start level up to, but not including, the target.
 */
using System.Collections.Generic;
using UnityEngine;

public class UnitValueConfig : NSObject
{
    static readonly string[] EffectKeys = { "effect" };
    public virtual string[] effectKeys
    {
        get
        {
            return EffectKeys;
        }
    }
    public Dictionary<string, UnitBaseConfig> effects { get; private set; }
    public UnitCostConfig cost { get; private set; }
    public UnitBaseConfig effect { get; private set; }
    public int level { get; private set; }
    public int maxLevel { get; private set; }

    public virtual void initialize(Dictionary<string, object> parameters, int costType = UnitCalculate.EffectMultiplyPow, int effectType = UnitCalculate.EffectAddMultiply)
    {
        effects = new Dictionary<string, UnitBaseConfig>();
        foreach (var item in effectKeys)
        {
            object data = null;
            // Keys absent from the data are skipped rather than filled with defaults.
            if (parameters != null && parameters.TryGetValue(item, out data))
            {
                effects[item] = new UnitBaseConfig(ObjectConvert.toDictionary(data), effectType);
            }
        }
        effect = effects.objectValue("effect");

        // cost uses costType, which defaults to the power formula, while effects use effectType.
        cost = new UnitCostConfig(parameters.dictionaryValue<string, object>("cost"), costType);
        // Without maxLevel the cap is int.MaxValue, and the start level defaults to 1.
        maxLevel = parameters.intValue("maxLevel", int.MaxValue);
        level = parameters.intValue("level", 1);
    }

    public double getCost(int level)
    {
        if (cost.calType == UnitCalculate.EffectMultiplyPow)
        {
            // Power cost multiplies base, base extra, rate and the product of extras over the
            // steps past the start. Base 10, baseExtra 1, rate 1 and extra [2] give 10*2^3 = 80
            // three levels above the start.
            return cost.baseValue * cost.baseExtra * cost.getExtraValue(level - this.level) * cost.rateValue;
        }
        else if (cost.calType == UnitCalculate.EffectAddMultiply)
        {
            // Additive cost: base 5 with extra [3] gives 5 + 3*2 = 11 two levels above the start.
            return cost.baseValue + cost.getExtraValue(level - this.level);
        }
        return 0;
    }

    public double getEffect(int level)
    {
        return getEffect(level, effect, null);
    }

    public double getEffect(int level, UnitBaseConfig eftCon, UnitBaseRangeData rangeData = null)
    {
        // Without range data, the first range at rate 1 is used, which is its max. With range
        // data, the stored indexes and rates select and interpolate the ranges.
        double baseValue = rangeData == null ? eftCon.baseValue : eftCon.getBaseValue(rangeData.baseIndex, rangeData.baseRate);
        double baseExtra = rangeData == null ? eftCon.baseExtra : eftCon.getBaseExtra(rangeData.baseExtraIndex, rangeData.baseExtraRate);
        return getEffectByValue(level, eftCon, baseValue, baseExtra);
    }
    public double getEffectByValue(int level, UnitBaseConfig eftCon, double baseValue, double baseExtra)
    {
        if (eftCon.calType == UnitCalculate.EffectAddMultiply)
        {
            return baseValue + eftCon.getExtraValue(level - this.level);
        }
        else if (eftCon.calType == UnitCalculate.EffectMultiplyPow)
        {
            return baseValue * eftCon.getExtraValue(level - this.level);
        }
        else if (eftCon.calType == UnitCalculate.EffectMultiplyPowExtra)
        {
            // Applies r = extra(step) * r + baseExtra once for the start level and once per level
            // above it. With extra [2], base 1, baseExtra 1 and start level 1, level 2 gives 2*1+1
            // = 3, then 2*3+1 = 7.
            double result = eftCon.getExtraValue(0) * baseValue + baseExtra;
            // The counter is a long so that lvIndex++ cannot overflow when level is int.MaxValue.
            for (long lvIndex = this.level + 1L; lvIndex <= level; lvIndex++)
            {
                result = eftCon.getExtraValue((int)(lvIndex - this.level)) * result + baseExtra;
            }
            return result;
        }
        else if (eftCon.calType == UnitCalculate.EffectAddNExtra)
        {
            // This mode multiplies by the absolute level, not by steps above the start. Base 4 and
            // extra [0.5] at level 6 give 7.
            return baseValue + eftCon.getExtraValue(0) * level;
        }
        return 0;
    }
    public double getMaxEffect(int level, UnitBaseConfig eftCon)
    {
        // Upper bound of the effect, using the largest max over the ranges; getMinEffect mirrors
        // it with the smallest mins.
        return getEffectByValue(level, eftCon, eftCon.maxBaseValue, eftCon.maxBaseExtra);
    }

    public double getMinEffect(int level, UnitBaseConfig eftCon)
    {
        return getEffectByValue(level, eftCon, eftCon.minBaseValue, eftCon.minBaseExtra);
    }


    public double getTotalCostByLevel(int level)
    {
        double result = 0;
        // Sums costs from the start level up to level - 1, so a level at or below the start gives
        // 0. Start 1 to level 4 adds the costs at 1, 2 and 3.
        for (int index = this.level; index < level; index++)
        {
            result += getCost(index);
        }
        return result;
    }

    public double getTotalEffectByLevel(int level, UnitBaseConfig eftCon, UnitBaseRangeData rangeData = null)
    {
        double result = 0;
        // Uses the same half-open range as the cost total, passing the range choice through to
        // each getEffect.
        for (int index = this.level; index < level; index++)
        {
            result += getEffect(index, eftCon, rangeData);
        }
        return result;
    }
}
