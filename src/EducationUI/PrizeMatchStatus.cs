/*
 * Integer status constants from None to Result, with no behavior of their own.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace EducationUI
{
    public class PrizeMatchStatus
    {
        public const int None = 0;
        public const int Present = 1;
        public const int Rank = 2;
        public const int Result = 3;
    }
}
