/*
 * Binds the scout config and data roots to SimpleDataHandler under module name "scout".
 */
using GameLib;

public class ScoutDataHandler: SimpleDataHandler<ScoutConfigRoot, ScoutDataRoot, ScoutDataHandler>
{
    public override string module {
        get { return "scout"; }
    }
}
