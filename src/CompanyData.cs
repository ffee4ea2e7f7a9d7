/*
 * Tracks one company level through three states, Lock, Unlock and UnlockOver, and moves it forward
 * only one step at a time. Each step fires its own event, and the level is persisted through the
 * cache dictionary. Level 1 starts as UnlockOver and every other level starts locked.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// One company level: locked (1), unlocked by company exp (2) and upgraded to (3).
/// </summary>
public class CompanyData : UnitSimpleData<CompanyConfig>
{
	public const int Lock = 1;
	public const int Unlock = 2;
	public const int UnlockOver = 3;

	public int status { get; private set; }

	public event Action<CompanyData> unlockEvent;

	public event Action<CompanyData> unlockOverEvent;

	protected override void reloadDataByConfig()
	{
		base.reloadDataByConfig();
		id = config.id;
		// The first level is where a company starts.
		status = id == 1 ? UnlockOver : Lock;
	}

	protected override void reloadDataByData(Dictionary<string, object> parameters)
	{
		base.reloadDataByData(parameters);
		id = config.id;
		// Saved data wins, and when "status" is absent the same level-1 default as
		// reloadDataByConfig applies.
		status = parameters.intValue("status", id == 1 ? UnlockOver : Lock);
	}

	public override Dictionary<string, object> toCacheData()
	{
		cacheData["id"] = id;
		cacheData["status"] = status;
		return base.toCacheData();
	}

	public bool unlockByComExp(ResourceData comExp)
	{
		// The level must still be locked and comExp.count must reach totalComExp: for example, 500
		// against a requirement of 500 unlocks it.
		if (status != Lock || comExp == null || comExp.count < config.totalComExp)
		{
			return false;
		}
		status = Unlock;
		unlockEvent?.Invoke(this);
		return true;
	}

	public void unlockOver()
	{
		if (status != Unlock)
		{
			return;
		}
		status = UnlockOver;
		unlockOverEvent?.Invoke(this);
	}
}
