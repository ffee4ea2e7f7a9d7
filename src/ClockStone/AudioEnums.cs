/*
 * Enums for audio sub-items: how the next one is picked, where the zero value is Disabled, and
 * whether a sub-item is a clip or an item.
 */
using UnityEngine;
using System;
#pragma warning disable 0219 // 'variable' is assigned but its value is never used

namespace ClockStone
{
    public enum AudioPickSubItemMode
    {
        Disabled, Random, RandomNotSameTwice, Sequence, SequenceWithRandomStart, AllSimultaneously,
        TwoSimultaneously, StartLoopSequenceWithFirst, RandomNotSameTwiceOddsEvens
    }

    public enum AudioSubItemType
    {
        Clip, Item
    }
}
