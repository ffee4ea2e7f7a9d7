/*
 * Configuration for one activity entry. It reads the name, idol count, popularity and energy
 * thresholds, effect time, requirements and rewards from parameters. The "require" and "gender"
 * keys are parsed twice, as string-to-int dictionaries and as RequireConfig lists. Regular and
 * extra rewards are combined into allReward, and hasGemReward is computed from that combined list.
 */
using System.Collections.Generic;

public class ActivityEntryConfig : NSConfigObject
{
	public string name { get; private set; }

	public int idol { get; private set; }

	public double popularity { get; private set; }

	public int energy { get; private set; }

	public Dictionary<string, int> require { get; private set; }

	public Dictionary<string, int> gender { get; private set; }

	public List<RequireConfig> requireList { get; private set; }

	public List<RequireConfig> genderList { get; private set; }

	public int effectTime { get; private set; }

	public List<ObjectKeyCount> reward { get; private set; }

	public ObjectKeyCount firstReward
	{
		get
		{
			// Requires at least one regular reward; an empty reward list makes this indexer throw.
			return reward[0];
		}
	}

	public List<ObjectKeyCount> extraReward { get; private set; }

	public ObjectKeyCount firstExtraReward
	{
		get
		{
			if (extraReward.Count > 0)
			{
				return extraReward[0];
			}
			// Returns null rather than throwing when there are no extra rewards.
			return null;
		}
	}

	public List<ObjectKeyCount> allReward { get; private set; }

	public bool hasExtraReward
	{
		get
		{
			return extraReward.Count > 0;
		}
	}

	public bool hasGemReward { get; private set; }

	public override void initializeByParameters(Dictionary<string, object> parameters)
	{
		base.initializeByParameters(parameters);
		name = DictionaryConvert.stringValue(parameters, "name");
		require = DictionaryConvert.stringIntDictValue(parameters, "require");
		gender = DictionaryConvert.stringIntDictValue(parameters, "gender");
		requireList = RequireConfigConvert.requireConfigList(parameters, "require");
		genderList = RequireConfigConvert.requireConfigList(parameters, "gender");
		effectTime = DictionaryConvert.intValue(parameters, "effectTime");
		reward = ObjectKeyCountConvert.objectKeyCountList(parameters, "reward");
		idol = DictionaryConvert.intValue(parameters, "idol");
		popularity = DictionaryConvert.doubleValue(parameters, "popularity");
		energy = DictionaryConvert.intValue(parameters, "energy");
		extraReward = ObjectKeyCountConvert.objectKeyCountList(parameters, "extraReward");
		allReward = new List<ObjectKeyCount>();
		// Regular rewards come first and extra rewards after them, so allReward keeps that order.
		allReward.AddRange(reward);
		allReward.AddRange(extraReward);
		// True when any regular or extra reward has the key "gem".
		hasGemReward = (allReward.Find((ObjectKeyCount x) => x.Key == "gem") != null);
	}
}
