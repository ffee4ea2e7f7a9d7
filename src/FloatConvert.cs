using System;

public static class FloatConvert
{
    private static readonly Random random = new Random();

    /// <summary>
    /// A random value in [0, max).
    /// </summary>
    public static float toCCRandom01(float max)
    {
        return (float)random.NextDouble() * max;
    }

    /// <summary>
    /// Radians to degrees.
    /// </summary>
    public static float toAngle(float radian)
    {
        return radian * 180f / (float)Math.PI;
    }

    /// <summary>
    /// Degrees to radians.
    /// </summary>
    public static float toRadian(float angle)
    {
        return angle * (float)Math.PI / 180f;
    }

    public static bool isAbsZero(float value)
    {
        return Math.Abs(value) < 1e-6f;
    }
}
