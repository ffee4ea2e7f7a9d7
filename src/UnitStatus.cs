/*
 * Integer codes for a unit's lock state: none, locked, unlocking and unlocked.
 */
using UnityEngine;

public class UnitStatus
{
    public const int None = 0;
    public const int Lock = 1;
    public const int Unlocking = 2;
    public const int Unlock = 3;
}
