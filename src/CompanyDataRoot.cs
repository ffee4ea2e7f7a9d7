using System.Collections.Generic;

/// <summary>
/// The company levels and the game calendar: time counts game days, 30 a month, 360 a year.
/// </summary>
public class CompanyDataRoot : SimpleDataRoot<CompanyConfig, CompanyData, CompanyConfigRoot>
{
	public const int DaysOfMonth = 30;
	public const int DaysOfYear = 360;

	public int time { get; private set; }

	public int year { get { return time / DaysOfYear + 1; } }

	public int month { get { return time % DaysOfYear / DaysOfMonth + 1; } }

	public int day { get { return time % DaysOfMonth + 1; } }

	/// <summary>
	/// Day on which the current year began.
	/// </summary>
	public int yearTime { get { return (year - 1) * DaysOfYear; } }

	/// <summary>
	/// Highest level that is unlocked.
	/// </summary>
	public int currentCompany { get; private set; }

	public CompanyData currentCompanyData { get { return getData(currentCompany); } }

	public int maxCompany { get; private set; }

	public int nextCompany { get { return currentCompany < maxCompany ? currentCompany + 1 : maxCompany; } }

	protected override void reloadDataByConfig()
	{
		base.reloadDataByConfig();
		time = 0;
	}

	protected override void reloadDataByData(Dictionary<string, object> parameters)
	{
		base.reloadDataByData(parameters);
		time = parameters.intValue("time");
	}

	protected override void updateValue()
	{
		base.updateValue();
		maxCompany = dataList.Count > 0 ? dataList[dataList.Count - 1].id : 0;
		reloadCurrent();
	}

	public void reloadCurrent()
	{
		currentCompany = 0;
		foreach (CompanyData data in dataList)
		{
			if (data.status >= CompanyData.Unlock)
			{
				currentCompany = data.id;
			}
		}
	}

	public void increaseTime()
	{
		time++;
	}

	public override Dictionary<string, object> toCacheData()
	{
		cacheData["time"] = time;
		return base.toCacheData();
	}
}
