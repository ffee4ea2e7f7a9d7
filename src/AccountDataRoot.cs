/*
 * Holds account state by delegating switch tracking to a nested AccountSwitchData. That object is
 * built fresh from config or restored from the saved "switch" parameters. Each reload replaces
 * switchData and stores its cache dictionary under "switch". The switch queries, NTP updates and
 * count increments all pass straight through, so reloadDataByConfig or reloadDataByData must run
 * before any of them.
 */
using System.Collections.Generic;

public class AccountDataRoot : UnitSimpleData<AccountConfigRoot>
{
	public AccountSwitchData switchData { get; private set; }

	public bool canSwitch
	{
		get
		{
			return switchData.canSwitch;
		}
	}

	public bool lastSwitchChance
	{
		get
		{
			return switchData.lastSwitchChance;
		}
	}

	public override void initialize()
	{
		base.initialize();
	}

	protected override void reloadDataByConfig()
	{
		base.reloadDataByConfig();
		switchData = new AccountSwitchData();
		switchData.reloadByConfig(config.switchConfig);
		cacheData["switch"] = switchData.toCacheData();
	}

	protected override void reloadDataByData(Dictionary<string, object> parameters)
	{
		base.reloadDataByData(parameters);
		switchData = new AccountSwitchData();
		switchData.reloadByData(DictionaryConvert.dictionaryValue(parameters, "switch"), config.switchConfig);
		cacheData["switch"] = switchData.toCacheData();
	}

	public bool updateByNtpTime(int ntpTime)
	{
		return switchData.updateByNtpTime(ntpTime);
	}

	public void addSwitchCount()
	{
		switchData.addSwitchCount();
	}

	public override Dictionary<string, object> toCacheData()
	{
		// Makes switchData write its current count and targetTime into its own cache before the
		// base cache is returned.
		switchData.toCacheData();
		return base.toCacheData();
	}
}
