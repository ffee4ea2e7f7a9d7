/*
 * Reads an idol entry's name, star, icon, gender and effect, with male passed as the gender
 * fallback; the male and female keys also appear in prize gender requirements.
 * PrizeRankConfig.reload looks these entries up by idol id.
 */
using System.Collections.Generic;

public class PrizeIdolConfig : NSConfigObject
{
    public string name { get; private set; }
    public int star { get; private set; }
    public int icon { get; private set; }
    public string gender { get; private set; }
    public double effect { get; private set; }

    public override void initializeByParameters(Dictionary<string, object> parameters)
    {
        base.initializeByParameters(parameters);
        name = parameters.stringValue("name");
        star = parameters.intValue("star");
        icon = parameters.intValue("icon");
        gender = parameters.stringValue("gender", "male");
        effect = parameters.doubleValue("effect");
    }
}
