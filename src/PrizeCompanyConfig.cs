/*
 * Reads a company entry's name, star and icon from its parameter dictionary after the base fields;
 * PrizeRankConfig.reload looks these entries up by company id.
 */
using System.Collections.Generic;

public class PrizeCompanyConfig : NSConfigObject
{
    public string name { get; private set; }
    public int star { get; private set; }
    public int icon { get; private set; }

    public override void initializeByParameters(Dictionary<string, object> parameters)
    {
        base.initializeByParameters(parameters);
        name = parameters.stringValue("name");
        star = parameters.intValue("star");
        icon = parameters.intValue("icon");
    }
}
