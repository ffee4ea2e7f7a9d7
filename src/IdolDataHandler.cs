/*
 * Binds the idol config and data roots to SimpleDataHandler under module name "idol".
 */
using GameLib;

public class IdolDataHandler: SimpleDataHandler<IdolConfigRoot, IdolDataRoot, IdolDataHandler>
{
    public override string module {
        get { return "idol"; }
    }
}
