using System;

/// <summary>
/// Animations waiting to be played, as bit flags (PopupManager.AddAnimation).
/// </summary>
[Flags]
public enum AnimationOption
{
    None = 0,
    GuideUnlockSystem = 1 << 0,
}
