/*
 * Configuration for an activity pool that wraps a SimpleSequenceConfig built from the "pool"
 * sub-dictionary.
 */
using System.Collections.Generic;

public class ActivityPoolConfig : NSConfigObject
{
	public SimpleSequenceConfig pool { get; private set; }

	public override void initializeByParameters(Dictionary<string, object> parameters)
	{
		base.initializeByParameters(parameters);
		pool = new SimpleSequenceConfig();
		pool.initialize(DictionaryConvert.dictionaryValue(parameters, "pool"));
	}
}
