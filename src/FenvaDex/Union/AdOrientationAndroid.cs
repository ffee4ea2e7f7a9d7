/*
 * Converts AdOrientation to the integer codes the Android side uses: Vertical gives 1 and
 * Horizontal gives 2. Any other value, such as an integer cast to the enum, throws
 * NotSupportedException.
 */
using System;

namespace FenvaDex.Union
{
    internal static class AdOrientationAndroid
    {
        public static int ToAndroid(this AdOrientation orientation)
        {
            switch (orientation)
            {
                case AdOrientation.Vertical:
                    return 1;
                case AdOrientation.Horizontal:
                    return 2;
                default:
                    throw new NotSupportedException($"Unknown {nameof(AdOrientation)}: {orientation}");
            }
        }
    }
}
