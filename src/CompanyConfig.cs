/*
 * Configuration for one company level with name, comexp, idol and activity values and rewards.
 * totalComExp is not read from parameters; CompanyConfigRoot fills it afterwards.
 */
using System.Collections.Generic;

public class CompanyConfig : NSConfigObject
{
	public string name { get; private set; }

	public int comexp { get; private set; }

	public int idol { get; private set; }

	public int activity { get; private set; }

	public List<ObjectKeyCount> reward { get; private set; }

	/// <summary>
	/// Running sum of comexp up to and including this config, assigned in configList order by
	/// CompanyConfigRoot.
	/// </summary>
	public int totalComExp;

	public override void initializeByParameters(Dictionary<string, object> parameters)
	{
		base.initializeByParameters(parameters);
		name = DictionaryConvert.stringValue(parameters, "name");
		comexp = DictionaryConvert.intValue(parameters, "comexp");
		idol = DictionaryConvert.intValue(parameters, "idol");
		activity = DictionaryConvert.intValue(parameters, "activity");
		reward = ObjectKeyCountConvert.objectKeyCountList(parameters, "reward");
	}
}
