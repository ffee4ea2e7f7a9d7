/*
 * Binds the train config and data roots to SimpleDataHandler under module name "train".
 */
using GameLib;

public class TrainDataHandler: SimpleDataHandler<TrainConfigRoot, TrainDataRoot, TrainDataHandler>
{
    public override string module {
        get { return "train"; }
    }
}
