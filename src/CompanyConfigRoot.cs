/*
 * Reads company configuration with its time settings and the sceneIdol value. After parsing, it
 * walks configList in order and assigns each config's totalComExp as a running sum. For example,
 * comexp values 100, 200 and 50 give totals 100, 300 and 350.
 */
using System.Collections.Generic;

public class CompanyConfigRoot : SimpleConfigRoot<CompanyConfig>
{
	public CompanyTimeConfig time { get; private set; }

	public int sceneIdol { get; private set; }

	public override void initializeByParameters(Dictionary<string, object> parameters)
	{
		base.initializeByParameters(parameters);
		time = new CompanyTimeConfig();
		time.initialize(DictionaryConvert.dictionaryValue(parameters, "time"));
		sceneIdol = DictionaryConvert.intValue(parameters, "sceneIdol");
		int num = 0;
		// Must run after base parsing, so that configList is already filled.
		foreach (CompanyConfig config in configList)
		{
			config.totalComExp = num + config.comexp;
			num = config.totalComExp;
		}
	}
}
