/*
 * Configuration for one level stage with three float rates. ActivityData.reloadRate copies
 * requireRate and multiplies reward counts by rewardRate.
 */
using System.Collections.Generic;

public class ActivityStageConfig : NSConfigObject
{
	public float requireRate { get; private set; }

	public float passRate { get; private set; }

	public float rewardRate { get; private set; }

	public override void initializeByParameters(Dictionary<string, object> parameters)
	{
		base.initializeByParameters(parameters);
		requireRate = DictionaryConvert.floatValue(parameters, "requireRate");
		passRate = DictionaryConvert.floatValue(parameters, "passRate");
		rewardRate = DictionaryConvert.floatValue(parameters, "rewardRate");
	}
}
