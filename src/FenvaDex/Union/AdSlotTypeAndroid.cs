/*
 * Converts AdSlotType to its Android integer code: Banner gives 1 and InteractionAd gives 2. Any
 * other value, such as a cast integer, throws NotSupportedException.
 */
using System;

namespace FenvaDex.Union
{
    internal static class AdSlotTypeAndroid
    {
        public static int ToAndroid(this AdSlotType type)
        {
            switch (type)
            {
                case AdSlotType.Banner:
                    return 1;
                case AdSlotType.InteractionAd:
                    return 2;
                default:
                    throw new NotSupportedException($"Unknown {nameof(AdSlotType)}: {type}");
            }
        }
    }
}
