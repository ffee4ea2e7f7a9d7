/*
 * Tracks current energy, its regen cap and a regen timer driven by NTP time. Stored energy is
 * clamped to a hard ceiling of 2000. Changes to the count raise onChangeCountEvent. The timer runs
 * only while the count is below limitCount, and it credits every interval that has fully passed.
 */
using System.Collections.Generic;
using System;

public class EnergyData : UnitSimpleData<EnergyConfig>
{
	public event Action onRefreshUpdateEvent;
	public event Action onRefreshOverEvent;
	public event Action onChangeCountEvent;
	public Action resourceReachLimitEvent;




	public NumberObject countObject { get; private set; }
	public int currentCount { get { return countObject.getInt(); } set { countObject.setInt(value); } }

	public int refreshTargetTime { get; private set; }

	public int refreshRemainTime { get; private set; }

	public int limitCount { get; private set; }

	public int refreshTime { get { return config.refreshTime; } }

	public bool isCountEnough(int count = 1)
	{
		return currentCount >= count;
	}

	public string process { get { return $"{currentCount}/{limitCount}"; } }

	// 资源的最大上限
	public int maxLimit { get { return 2000; } }

	public override void initialize()
	{
		base.initialize();

		countObject = new NumberObject();
		countObject.initialize(1);
	}

	protected override void reloadDataByData(Dictionary<string, object> parameters)
	{
		base.reloadDataByData(parameters);
		currentCount = parameters.intValue(nameof(currentCount));
		// Clamps saved energy to maxLimit; limitCount falls back to config.limit when it is
		// missing from the save.
		currentCount = Math.Min(currentCount, maxLimit);
		refreshTargetTime = parameters.intValue(nameof(refreshTargetTime));
		limitCount = parameters.intValue(nameof(limitCount), config.limit);
	}

	protected override void reloadDataByConfig()
	{
		base.reloadDataByConfig();

		currentCount = config.baseValue;
		refreshTargetTime = 0;
		limitCount = config.limit;
	}

	public void startLimit(int limit)
	{
		updateLimit(limit);
	}

	public void updateLimit(int limit)
	{
		// 已经是当前值，不需要修改
		if (limitCount == limit) {
			return;
		}

		// 更改了上限值不会向上刷新，但是当前值会增加更改大小
		int value = limitCount;
		limitCount = limit;
		// Adds the larger of the cap change and the shortfall to the new cap. Example: cap 5→8
		// with 2 held gives max(3, 6) = 6, so energy becomes 8. Lowering the cap 8→5 with 8 held
		// adds 0.
		int addValue = limitCount - value;
		addValue = Math.Max(addValue, Math.Max(0, limitCount - currentCount));
		addCount(addValue);
	}

	// 新加一定数量获取
	public void addCount(int count)
	{
		currentCount += count;
		// 限制资源上限不超过特定值
		if (currentCount > maxLimit) {
			currentCount = maxLimit;
			resourceReachLimitEvent?.Invoke();
		}
		onChangeCountEvent?.Invoke();
	}

	// 扣除一定的数量
	public bool expendCount(int count)
	{
		// When the count is 0, this fails even for a request of 0.
		if (currentCount == 0 || currentCount < count) {
			return false;
		}

		currentCount -= count;

		onChangeCountEvent?.Invoke();

		return true;
	}

	private void refreshUpdate()
	{
		onRefreshUpdateEvent?.Invoke();
	}

	private void refreshTurntableOver()
	{
		refreshRemainTime = 0;
		refreshTargetTime = 0;

		onRefreshUpdateEvent?.Invoke();
		onRefreshOverEvent?.Invoke();
	}

	public bool updateByNtpTime(int ntpTime)
	{
		bool anyUpdate = false;

		// 刚开始时刷新
		if (refreshTargetTime == 0) {
			// 到达最大上限之后，充电时间不开始计算，只有当低于最大上限之后，重新开始计时
			if (currentCount >= limitCount) {
				// When the timer is idle and energy is at or above the cap, the timer does not
				// start; it starts once energy drops below the cap.
				return false;
			}
			refreshTargetTime = ntpTime + refreshTime;
			anyUpdate = true;
		} else if (currentCount >= limitCount) {
			// Energy reached the cap while the timer was running, so the timer is cleared.
			refreshTurntableOver();
			return true;
		}

		// 时间达到了刷新
		if (ntpTime >= refreshTargetTime) {
			// 刷新一次1个，经过N次刷新后，1+N个，但是需要保证在limit限制内
			int value = 1;
			int deltaTime = ntpTime - refreshTargetTime;
			// Catch-up example: refreshTime 300, target 1000, now 1700 with 5 held and cap 10
			// gives delta 700, 2 extra intervals, so energy becomes 8. The remainder of 100 leaves
			// 200 s, so the new target is 1900.
			int refreshCount = deltaTime / refreshTime;
			currentCount = Math.Min(limitCount, currentCount + value + refreshCount);
			refreshTurntableOver();

			// 如果不够了继续刷
			if (currentCount < limitCount) {
				deltaTime -= refreshTime * refreshCount;
				refreshRemainTime = refreshTime - deltaTime;
				refreshTargetTime = ntpTime + refreshRemainTime;
				refreshUpdate();
			}

			anyUpdate = true;
		} else  {
			refreshRemainTime = refreshTargetTime - ntpTime;
			refreshUpdate();
		}

		return anyUpdate;
	}

	public override Dictionary<string, object> toCacheData()
	{
		cacheData[nameof(currentCount)] = currentCount;
		cacheData[nameof(refreshTargetTime)] = refreshTargetTime;
		cacheData[nameof(limitCount)] = limitCount;
		return base.toCacheData();
	}
}
