/*
 * Guide steps built on NPCGuideStep that decide when a step ends or completes. One waits a fixed
 * half second of frame time, one reacts to touches and popup notifications, and two compare the
 * top popup with the step's configured resource. Notification handlers are registered in Start.
 * The touch step registers its touch capture in StepProcess and removes it again in StepEnd or
 * StepComplete.
 */
using FairyGUI;
using EducationUI;
using UnityEngine;

public class DelayGuideStep : NPCGuideStep
{
	/// <summary>
	/// Seconds of frame time gathered since StepProcess last ran; StepProcess resets it to 0.
	/// </summary>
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

		// Adds each frame's time; once the total reaches the 0.5 s set in StepProcess (about 30
		// frames at 60 fps), the step goes to HandlerStepComplete.
		_currentDelay += Time.deltaTime;
		if (_currentDelay >= _delay)
		{
			HandlerStepComplete();
		}
	}
}

// 触发 touch 类型的指引
// touch block 时触发
// popup window 出现后不能进行下一步
public class TouchGuideStep : NPCGuideStep
{
	public override void Start()
	{
		base.Start();

		// Touch-block button presses and popup show and hide all run the same check, so any one of
		// them ends the step once a GuideConfig is set.
		GameLib.NotificationCenter.NotificationCenter.Default.Register("GuideStepInTouchBlockButtonNotification", this, (GameLib.NotificationCenter.NotificationMessage msg) => {
			CheckCanStepEnd();
		});
		GameLib.NotificationCenter.NotificationCenter.Default.Register("PopupWindowOnHideNotification", this, (GameLib.NotificationCenter.NotificationMessage msg) => {
			CheckCanStepEnd();
		});
		GameLib.NotificationCenter.NotificationCenter.Default.Register("PopupWindowOnShowNotification", this, (GameLib.NotificationCenter.NotificationMessage msg) => {
			CheckCanStepEnd();
		});
	}

	public override void Stop()
	{
		GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister("GuideStepInTouchBlockButtonNotification", this, null);
		GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister("PopupWindowOnHideNotification", this, null);
		GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister("PopupWindowOnShowNotification", this, null);

		base.Stop();
	}

	// 判断是否可以隐藏引导界面
	private void CheckCanStepEnd(EventContext context = null)
	{
		if (this.GuideConfig != null)
		{
			StepEnd();
		}
	}
	
	// 进行指引处理
	public override void StepProcess()
	{
		base.StepProcess();

		// Capture-phase listener, so any touch that begins under EducationNode also runs the
		// check.
		EducationUI.EducationNode.Instance.onTouchBegin.AddCapture(CheckCanStepEnd);

		//原地等待，等触发全部给的信号
	}

	public override void StepEnd()
	{
		EducationUI.EducationNode.Instance.onTouchBegin.RemoveCapture(CheckCanStepEnd);

		// 取消触发
		base.StepEnd();
	}

	public override void StepComplete()
	{
		EducationUI.EducationNode.Instance.onTouchBegin.RemoveCapture(CheckCanStepEnd);

		base.StepComplete();
	}
}

// 出现指定的弹窗，执行引导
// 指引是通过弹窗执行的，所以只可能是由该弹窗触发，而不可能是出现其他弹窗
// 故：必须要是该弹窗触发执行该步骤，和其他弹窗无关
public class PopupWindowGuideStep : NPCGuideStep
{
	public override void Start()
	{
		base.Start();

		GameLib.NotificationCenter.NotificationCenter.Default.Register("PopupWindowOnShowNotification", this, (GameLib.NotificationCenter.NotificationMessage msg) => {
			CheckCanStepEnd();
		});
	}

	protected void CheckCanStepEnd(EventContext context = null)
	{
		if (this.GuideConfig != null)
		{
			var topWindow = SingletonData<PopupManager>.Instance.GetTopWindow();
			// Completes only when the topmost popup is the one named by this step's
			// Config.ResourceName; any other top window, or no window at all, ends the step
			// instead.
			if (topWindow != null && topWindow.ResourceName == Config.ResourceName)
			{
				StepComplete();
			}
			else
			{
				StepEnd();
			}
		}
	}
}

public class PopupWindow2GuideStep : PopupWindowGuideStep
{
	public override void Start()
	{
		base.Start();
	}

	public override void StepProcess()
	{
		// Checks at once, so a matching popup that is already on top completes the step without
		// waiting for a show notification.
		base.StepProcess();

		// 是否复合条件，是则完成指引，否则直接触发
		CheckCanStepEnd();
	}
}
