/*
 * Configuration item for an activity that adds a string type read from the "type" key.
 */
using System.Collections.Generic;

public class ActivityConfig : NSConfigObject
{
	public string type { get; private set; }

	public override void initializeByParameters(Dictionary<string, object> parameters)
	{
		base.initializeByParameters(parameters);
		type = DictionaryConvert.stringValue(parameters, "type");
	}
}
