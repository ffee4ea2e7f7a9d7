/*
 * Forwards timer registration and removal to FairyGUI's Timers.inst, but only while
 * CommonConfig.DataHandlerCanUseTimer is true; otherwise each call returns at once and nothing is
 * scheduled or removed.
 */
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;

public sealed class TimerManager : SingletonData<TimerManager> {
	protected override void OnInit()
	{

	}

	public void Add(float interval, int repeat, TimerCallback callback) {
		if (!CommonConfig.DataHandlerCanUseTimer) {
			return;
		}

		Timers.inst.Add(interval, repeat, callback);
	}

	public void AddUpdate(TimerCallback callback) {
		if (!CommonConfig.DataHandlerCanUseTimer) {
			return;
		}
		Timers.inst.AddUpdate(callback);
	}

	/// <summary>
	/// Remove is gated too, so a timer added while the flag was true cannot be removed through here
	/// once the flag is false.
	/// </summary>
	public void Remove(TimerCallback callback) {
		if (!CommonConfig.DataHandlerCanUseTimer) {
			return;
		}

		Timers.inst.Remove(callback);
	}
}
