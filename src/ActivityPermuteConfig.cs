/*
 * Configuration for one permute rule that ActivityLevelData.getCurrentPermute checks against its
 * index. It names a pool and gives start, stop, interval and count, plus a type that defaults to
 * "normal".
 */
using System.Collections.Generic;

public class ActivityPermuteConfig : NSConfigObject
{
	public int pool { get; private set; }

	public int start { get; private set; }

	public int stop { get; private set; }

	public int interval { get; private set; }

	public int count { get; private set; }

	public string type { get; private set; }

	public override void initializeByParameters(Dictionary<string, object> parameters)
	{
		base.initializeByParameters(parameters);
		pool = DictionaryConvert.intValue(parameters, "pool");
		start = DictionaryConvert.intValue(parameters, "start");
		// A missing stop becomes IC.NotFound, which getCurrentPermute treats as open-ended.
		stop = DictionaryConvert.intValue(parameters, "stop", IC.NotFound);
		interval = DictionaryConvert.intValue(parameters, "interval");
		count = DictionaryConvert.intValue(parameters, "count");
		type = DictionaryConvert.stringValue(parameters, "type", "normal");
	}
}
