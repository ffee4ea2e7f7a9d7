using Config;
using GameLib;
using GameLib.Utils;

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
