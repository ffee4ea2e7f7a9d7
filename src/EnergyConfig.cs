/*
 * Parses the energy section of the configuration. EnergyConfigRoot builds an EnergyConfig from the
 * "energy" sub-dictionary and an EnergyAddConfig from the "add" sub-dictionary.
 */
using System.Collections.Generic;

public class EnergyConfig : NSConfigObject
{
	public int baseValue { get; private set; }	// 初始的能量数量
	public int limit { get; private set; }		// 初始的限制数量
	/// <summary>
	/// Seconds needed to regain one unit of energy; EnergyData uses it for its timer and its
	/// catch-up division.
	/// </summary>
	public int refreshTime { get; private set; }// 回能量时间

	public override void initializeByParameters(Dictionary<string, object> parameters)
	{
		base.initializeByParameters(parameters);
		// The starting amount is read from the key "base", not "baseValue".
		baseValue = parameters.intValue("base");
		limit = parameters.intValue(nameof(limit));
		refreshTime = parameters.intValue(nameof(refreshTime));
	}
}

public class EnergyConfigRoot : NSConfigObject
{
	public EnergyConfig energy { get; private set; }
	public EnergyAddConfig add { get; private set; }

	public override void initializeByParameters(Dictionary<string, object> parameters)
	{
		base.initializeByParameters(parameters);

		// energy
		energy = new EnergyConfig();
		energy.initializeByParameters(parameters.dictionaryValue(nameof(energy)));

		// add
		add = new EnergyAddConfig();
		add.initializeByParameters(parameters.dictionaryValue(nameof(add)));
	}
}
