/*
 * Live matching of idle idols against one activity entry. start subscribes to hire, fire, work and
 * finish-work events on the main education data, and each of them reruns reloadMatchIdol.
 * reloadMatchIdol greedily picks the most popular eligible idle idols. It then totals their
 * popularity, required property values and required gender counts, and raises changeMatchEvent.
 * mainNode and activityData must be set before start, and stop unsubscribes and drops all
 * changeMatchEvent handlers.
 */
using System;
using System.Collections.Generic;

public class ActivityObject
{
	public EducationUI.EducationNode mainNode;

	public ActivityData activityData;

	public List<RequireConfig> genders { get; private set; }

	public List<IdolData> matchIdolDatas { get; private set; }

	public Dictionary<string, int> genderMatchResult { get; private set; }

	public double totalPopularity { get; private set; }

	public Dictionary<string, double> requireMatchResult { get; private set; }

	public bool popularityMatched
	{
		get
		{
			return totalPopularity >= activityData.entry.popularity;
		}
	}

	public bool propertyMatched
	{
		get
		{
			bool result = true;
			foreach (KeyValuePair<string, int> item in activityData.entry.require)
			{
				// Each required key must be met by the summed value, for example matched idols
				// with 60 and 50 reach a requirement of 100.
				if (DictionaryConvert.objectValue(requireMatchResult, item.Key, 0.0) < (double)item.Value)
				{
					result = false;
				}
			}
			return result;
		}
	}

	public bool genderMatched
	{
		get
		{
			bool result = true;
			// Uses the genders list from start or the last reload; for story activities start sets
			// it to null.
			foreach (RequireConfig gender in genders)
			{
				if (DictionaryConvert.objectValue(genderMatchResult, gender.key, 0) < gender.count)
				{
					result = false;
				}
			}
			return result;
		}
	}

	public bool genderMatch(string key)
	{
		int value = DictionaryConvert.objectValue(activityData.entry.gender, key, 0);
		// Keys the entry does not require have a minimum of 0, so they always match.
		return DictionaryConvert.objectValue(genderMatchResult, key, 0) >= value;
	}

	public bool matched
	{
		get
		{
			// Non-normal activities, such as story ones, need no idol match at all. Property
			// requirements are not part of this check.
			if (!(activityData.type == "normal"))
			{
				return true;
			}
			return genderMatched && popularityMatched;
		}
	}

	public EducationData mainData
	{
		get
		{
			return mainNode.mainData;
		}
	}

	public event Action changeMatchEvent;

	public void start()
	{
		matchIdolDatas = new List<IdolData>();
		genderMatchResult = new Dictionary<string, int>();
		requireMatchResult = new Dictionary<string, double>();
		if (activityData.type == "normal")
		{
			genders = activityData.entry.genderList;
		}
		else if (activityData.type == "story")
		{
			genders = null;
		}
		mainData.hireIdolEvent += hireIdolEvent;
		mainData.fireIdolEvent += fireIdolEvent;
		mainData.idolWorkEvent += idolWorkEvent;
		mainData.idolFinishWorkEvent += idolFinishWorkEvent;
	}

	public void stop()
	{
		mainData.hireIdolEvent -= hireIdolEvent;
		mainData.fireIdolEvent -= fireIdolEvent;
		mainData.idolWorkEvent -= idolWorkEvent;
		mainData.idolFinishWorkEvent -= idolFinishWorkEvent;
		this.changeMatchEvent = null;
	}

	public void reloadMatchIdol()
	{
		genderMatchResult.Clear();
		requireMatchResult.Clear();
		matchIdolDatas.Clear();
		totalPopularity = 0.0;
		// With no entry, the results stay empty and changeMatchEvent is not raised.
		if (activityData.entry == null)
		{
			return;
		}
		genders = activityData.entry.genderList;
		List<IdolData> list = mainData.idleIdolDatas;
		// Sorts by popularity effect from highest to lowest, so the greedy pass below prefers the
		// most popular idols.
		list.Sort((IdolData x, IdolData y) => y.popularityData.effect.CompareTo(x.popularityData.effect));
		foreach (IdolData item in list)
		{
			// Stops once the entry's idol count is filled. With an idol count of 0, no idol is
			// picked.
			if (matchIdolDatas.Count >= activityData.entry.idol)
			{
				break;
			}
			// matchGender receives the idols picked so far, so each decision can depend on earlier
			// picks.
			if (item.matchGender(activityData, matchIdolDatas))
			{
				matchIdolDatas.Add(item);
				totalPopularity += item.popularityData.effect;
			}
		}
		foreach (KeyValuePair<string, int> item2 in activityData.entry.require)
		{
			foreach (IdolData matchIdolData in matchIdolDatas)
			{
				double value2 = 0.0;
				requireMatchResult.TryGetValue(item2.Key, out value2);
				// Sums each idol's value for the required key, and missing keys start from 0.
				requireMatchResult[item2.Key] = value2 + matchIdolData.valueByKey(item2.Key);
			}
		}
		foreach (RequireConfig gender in genders)
		{
			foreach (IdolData matchIdolData2 in matchIdolDatas)
			{
				// Counts only the matched idols whose configured gender equals a required gender
				// key.
				if (gender.key == matchIdolData2.config.gender)
				{
					int value = 0;
					genderMatchResult.TryGetValue(gender.key, out value);
					genderMatchResult[gender.key] = value + 1;
				}
			}
		}
		if (this.changeMatchEvent != null)
		{
			this.changeMatchEvent();
		}
	}

	private void hireIdolEvent(IdolData idolData)
	{
		reloadMatchIdol();
	}

	private void fireIdolEvent(IdolData idolData)
	{
		reloadMatchIdol();
	}

	private void idolWorkEvent(IdolData idolData)
	{
		reloadMatchIdol();
	}

	private void idolFinishWorkEvent(IdolData idolData)
	{
		reloadMatchIdol();
	}
}
