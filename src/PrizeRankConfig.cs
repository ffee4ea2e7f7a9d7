/*
 * One rank of a prize: its reward list plus the idol and company ids it references. reload turns
 * those ids into configs from the root tables, with null passed as the fallback.
 */
using System.Collections.Generic;

public class PrizeRankConfig : NSConfigObject
{
    public int rank { get; private set; }
    public List<ObjectKeyCount> reward { get; private set; }
    public int idol { get; private set; }
    public int company { get; private set; }

    public PrizeIdolConfig idolConfig { get; private set; }
    public PrizeCompanyConfig companyConfig { get; private set; }

    public override void initializeByParameters(Dictionary<string, object> parameters)
    {
        base.initializeByParameters(parameters);
        rank = parameters.intValue("rank");
        idol = parameters.intValue("idol");
        company = parameters.intValue("company");
        reward = parameters.objectKeyCountList("reward");
        // The rank number replaces the id, so PrizeConfig's id-based sort orders ranks by rank.
        id = rank;
    }

    public void reload(PrizeConfigRoot configRoot)
    {
        idolConfig = configRoot.idol.objectValue(idol, null as PrizeIdolConfig);
        companyConfig = configRoot.company.objectValue(company, null as PrizeCompanyConfig);
    }
}
