/*
 * Integer helpers: random indexes drawn from one shared System.Random, and a test for the
 * IC.NotFound sentinel, -1.
 */
using System;

public static class IntConvert
{
    private static readonly Random random = new Random();

    /// <summary>
    /// A random index in [0, count).
    /// </summary>
    public static int toCCRandomIndex(int count)
    {
        // Random.Next throws on a negative count, so any count of zero or less gives 0.
        return count <= 0 ? 0 : random.Next(count);
    }

    public static bool isNotFound(int value)
    {
        return value == IC.NotFound;
    }
}
