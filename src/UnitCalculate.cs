/*
 * Integer codes selecting how values are combined: cost modes, level-effect formulas read by
 * UnitBaseConfig and UnitValueConfig, and the operators used by the keyed accumulators.
 */
using UnityEngine;

public class UnitCalculate
{
    public const int CostContainsBuy = 1;
    public const int CostIgnoreBuy = 2;
    public const int EffectAddMultiply = 3;
    public const int EffectMultiplyPow = 4;
    public const int EffectMultiplyPowExtra = 11;
    public const int EffectAddNExtra = 12;


    public const int Add = 5;
    public const int Mul = 6;
    public const int Or = 7;
    public const int And = 8;
    public const int Max = 9;
    public const int Time = 10;
}
