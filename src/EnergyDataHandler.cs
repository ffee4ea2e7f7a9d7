/*
 * Binds the energy config and data roots to SimpleDataHandler under module name "energy".
 */
using GameLib;

public class EnergyDataHandler: SimpleDataHandler<EnergyConfigRoot, EnergyDataRoot, EnergyDataHandler>
{
    public override string module
    {
        get
        {
            return "energy";
        }
    }
}
