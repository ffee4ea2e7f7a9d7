/*
 * Gives four UI node kinds the integer ids 0 to 3 and maps each id to its package URL. Max equals
 * the number of ids, one past the highest.
 */
using System.Collections.Generic;

namespace EducationUI
{
    internal class GObjectStack
    {
        public const int UnitTextNodeId = 0;
        public const int HumanDialogueNodeId = 1;
        public const int BossNodeId = 2;
        public const int IdolUnitNodeId = 3;
        public const int Max = 4;

        public static Dictionary<int, string> Urls = new Dictionary<int, string>()
        {
            { UnitTextNodeId, "ui://i5c3g3lslptdtadjnm" },
            { HumanDialogueNodeId, "ui://i5c3g3lsr96otadjk9" },
            { BossNodeId, "ui://i5c3g3lsfg78tadjhu" } ,
            { IdolUnitNodeId, "ui://i5c3g3lsfg78tadjhv" }
        };
    }
}
