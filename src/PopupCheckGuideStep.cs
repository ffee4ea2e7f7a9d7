/*
 * Guide step that checks every half second whether the popup named by Config.ResourceName is
 * showing. When it is, the step goes to HandlerStepComplete.
 */
using FairyGUI;
using EducationUI;
using UnityEngine;

public class PopupCheckGuideStep : NPCGuideStep
{
	private float _currentDelay;
	private float _delay;

	public override void StepProcess()
	{
		base.StepProcess();

		_currentDelay = 0;
		_delay = 0.5f;
	}

	protected override void ProcessUpdateStatus()
	{
		base.ProcessUpdateStatus();

		_currentDelay += Time.deltaTime;
		if (_currentDelay < _delay)
		{
			return;
		}
		// Resets the timer, so the popup lookup runs at most once per 0.5 s rather than on every
		// frame.
		_currentDelay = 0;

		var window = SingletonData<PopupManager>.Instance.GetWindow(Config.ResourceName);
		if (window != null && window.OnShowWindow)
		{
			HandlerStepComplete();
		}
	}
}
