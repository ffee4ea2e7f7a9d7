using System;

/// <summary>
/// Animations waiting to be played, as bit flags (PopupManager.AddAnimation).
/// </summary>
[Flags]
public enum AnimationOption
{
    None = 0,
    // The guide of a system unlocked while a window or another guide was up.
    GuideUnlockSystem = 1 << 0,
}
