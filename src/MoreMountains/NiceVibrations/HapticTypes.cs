/*
 * Haptic kinds; None is last, so the default value 0 is Selection, not None.
 */
using UnityEngine;

namespace MoreMountains.NiceVibrations
{
    public enum HapticTypes
    {
        Selection,
        Success,
        Warning,
        Failure,
        LightImpact,
        MediumImpact,
        HeavyImpact,
        None
    }
}
