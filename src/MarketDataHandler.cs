/*
 * Binds the market config and data roots to SimpleDataHandler under module name "market".
 */
using GameLib;

public class MarketDataHandler: SimpleDataHandler<MarketConfigRoot, MarketDataRoot, MarketDataHandler>
{
    public override string module {
        get { return "market"; }
    }
}
