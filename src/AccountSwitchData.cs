/*
 * Tracks how many account switches have been used against the configured limit. The count resets
 * to zero when refreshTimeObject raises its start event, and changeCountEvent fires on both reset
 * and increment. Once the limit is reached, switching is allowed again only after the refresh
 * target time passes on an effective NTP clock. initialize must run before any reload, because the
 * reloads use refreshTimeObject.
 */
using System;
using System.Collections.Generic;

public class AccountSwitchData : UnitSimpleData<AccountSwitchConfig>
{
	public int count { get; private set; }

	public UpdateTimeObject refreshTimeObject { get; private set; }

	public event Action changeCountEvent;

	public bool canRefresh
	{
		get
		{
			// Without a valid NTP time the refresh cannot be confirmed, so it is treated as not
			// yet due.
			if (!Singleton<NTPManager>.Instance.isEffective)
			{
				return false;
			}
			if (refreshTimeObject.targetTime > Singleton<NTPManager>.Instance.time)
			{
				return false;
			}
			return true;
		}
	}

	public bool canSwitch
	{
		get
		{
			// With limit 3, counts 0 to 2 always allow a switch, and count 3 or more defers to
			// canRefresh.
			if (count >= config.limit)
			{
				return canRefresh;
			}
			return true;
		}
	}

	public bool lastSwitchChance
	{
		get
		{
			// With limit 3 this is true only at count 2, the last switch before the limit is
			// reached.
			return count == config.limit - 1;
		}
	}

	public override void initialize()
	{
		base.initialize();
		refreshTimeObject = new UpdateTimeObject();
		refreshTimeObject.name = "accountTimeObject";
		// Subscribes the reset handler, so the count returns to zero whenever the refresh timer
		// starts a new period.
		refreshTimeObject.startEvent += startEvent;
	}

	protected override void reloadDataByConfig()
	{
		base.reloadDataByConfig();
		count = 0;
		// A fresh config load starts the refresh timer; a data reload restores only its saved
		// targetTime instead.
		refreshTimeObject.start(true);
	}

	protected override void reloadDataByData(Dictionary<string, object> parameters)
	{
		base.reloadDataByData(parameters);
		// Missing saved values default to 0, so an empty dictionary means no switches used and
		// target time 0.
		count = DictionaryConvert.intValue(parameters, "count", 0);
		refreshTimeObject.targetTime = DictionaryConvert.intValue(parameters, "targetTime", 0);
	}

	public void startEvent()
	{
		count = 0;
		if (this.changeCountEvent != null)
		{
			this.changeCountEvent();
		}
	}

	public void addSwitchCount()
	{
		count++;
		if (this.changeCountEvent != null)
		{
			this.changeCountEvent();
		}
	}

	public bool updateByNtpTime(int ntpTime)
	{
		return refreshTimeObject.updateByNtpTime(ntpTime);
	}

	public override Dictionary<string, object> toCacheData()
	{
		cacheData["count"] = count;
		cacheData["targetTime"] = refreshTimeObject.targetTime;
		return base.toCacheData();
	}
}
