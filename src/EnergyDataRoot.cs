/*
 * Pairs the energy state with the ad-refill state. Both are built either from saved data or from
 * configuration, and both are ticked and saved together. After updateValue, the root registers
 * with Global for time updates.
 */
using System.Collections.Generic;

public class EnergyDataRoot : UnitSimpleData<EnergyConfigRoot>, IUpdateTimeObject
{
	public EnergyData energy {get; private set;}
	public EnergyAddData add{get; private set;}






	protected override void reloadDataByData(Dictionary<string, object> parameters)
	{
		base.reloadDataByData(parameters);

		energy = new EnergyData();
		energy.reloadData(parameters.dictionaryValue(nameof(energy)), config.energy);

		add = new EnergyAddData();
		add.reloadData(parameters.dictionaryValue(nameof(add)), config.add);
	}

	protected override void reloadDataByConfig()
	{
		base.reloadDataByConfig();

		energy = new EnergyData();
		energy.reloadByConfig(config.energy);

		add = new EnergyAddData();
		add.reloadByConfig(config.add);
	}

	protected override void updateValue()
	{
		base.updateValue();

		Global.Instance.addUpdateTime(this, DataHandler<EnergyDataHandler>.Instance);
	}

	public bool updateByNtpTime(int ntpTime)
	{
		bool any = false;
		// Uses a non-short-circuit | so that both children update on every tick, even when energy
		// already reported a change.
		any = energy.updateByNtpTime(ntpTime) | add.updateByNtpTime(ntpTime);
		return any;
	}

	public override Dictionary<string, object> toCacheData()
	{
		// The children exist only after one of the reload paths has run, so each is saved only if
		// present.
		if (energy != null) {
			cacheData[nameof(energy)] = energy.toCacheData();
		}
		if (add != null) {
			cacheData[nameof(add)] = add.toCacheData();
		}
		return base.toCacheData();
	}
}
