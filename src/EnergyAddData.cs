/*
 * Configuration and saved state for refilling energy by watching ads. EnergyAddConfig reads how
 * many ads are allowed. EnergyAddData counts the ads already used and clears that count through a
 * daily UpdateTimeObject. The refresh target time and the used count are saved and restored under
 * "refreshTime" and "adsCount".
 */
using System;
using System.Collections.Generic;

public class EnergyAddConfig : NSConfigObject
{
	public int count { get; private set; }
	public int adsCount { get; private set; }	// 可补充的广告次数

	public override void initializeByParameters(Dictionary<string, object> parameters)
	{
		base.initializeByParameters(parameters);
		count = parameters.intValue(nameof(count));
		adsCount = parameters.intValue(nameof(adsCount));
	}
}


public class EnergyAddData : UnitSimpleData<EnergyAddConfig>
{
	public event Action changeCountEvent;

	public UpdateTimeObject refreshObject {get; private set;}
	public int adsCount { get; private set;}	// 已补充过的广告次数

	/// <summary>
	/// Allowed minus used; for example, 3 allowed with 1 used leaves 2.
	/// </summary>
	public int remainAdsCount => config.adsCount - adsCount;
	public bool hasRemainAdsCount => remainAdsCount > 0;






	public override void initialize()
	{
		base.initialize();

		refreshObject = new UpdateTimeObject();
		refreshObject.name = $"{nameof(EnergyAddData)}.{nameof(refreshObject)}";
		// Refreshes once per day, and each refresh runs startEvent, which clears the used count.
		refreshObject.type = UpdateTimeType.Day;
		refreshObject.refreshDay = 1;
		refreshObject.startEvent += startEvent;
	}

	protected override void reloadDataByConfig()
	{
		base.reloadDataByConfig();

		// A fresh start from config begins the daily timer and zeroes the used count.
		refreshObject.start(true);
		adsCount = 0;
	}

	protected override void reloadDataByData(Dictionary<string, object> parameters)
	{
		base.reloadDataByData(parameters);
		// Restores the saved target so the daily reset keeps its schedule after a reload.
		refreshObject.targetTime = parameters.intValue("refreshTime");
		adsCount = parameters.intValue(nameof(adsCount));
	}

	public bool updateByNtpTime(int ntpTime)
	{
		return refreshObject.updateByNtpTime(ntpTime); 
	}

	public override Dictionary<string, object> toCacheData()
	{
		// Fills cacheData before the base call returns it.
		cacheData["refreshTime"] = refreshObject.targetTime;
		cacheData[nameof(adsCount)] = adsCount;
		return base.toCacheData();
	}

	public void addAdsCount(int cnt = 1)
	{
		adsCount += cnt;
		changeCountEvent?.Invoke();
	}

	public void startEvent()
	{
		adsCount = 0;
		changeCountEvent?.Invoke();
	}
}
