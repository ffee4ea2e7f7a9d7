/*
 * Binds the prize config and data roots to SimpleDataHandler under module name "prize".
 */
using GameLib;

public class PrizeDataHandler: SimpleDataHandler<PrizeConfigRoot, PrizeDataRoot, PrizeDataHandler>
{
    public override string module {
        get { return "prize"; }
    }
}
