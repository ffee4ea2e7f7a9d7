/*
 * Double-precision wrappers over System.Math. isZero treats anything within 1e-9 of zero as zero:
 * 1e-10 counts as zero, 1e-8 does not.
 */
using System;

/// <summary>
/// Math on doubles.
/// </summary>
public static class Mathd
{
    public static double Max(double a, double b)
    {
        return Math.Max(a, b);
    }

    public static double Min(double a, double b)
    {
        return Math.Min(a, b);
    }

    public static double Pow(double x, double y)
    {
        return Math.Pow(x, y);
    }

    public static double Abs(double value)
    {
        return Math.Abs(value);
    }

    public static bool isZero(double value)
    {
        return Math.Abs(value) < 1e-9;
    }
}
