/*
 * Runtime state of one guide. It holds saved counters merged from data, condition triggers and
 * steps created from its GuideConfig, and the step currently running. The call order is Init to
 * create the lists, then CreateCondition. CheckGuideTriggere tests every condition and, on
 * success, makes this guide the current one and Start rebuilds and starts its steps. NextStep
 * moves through the steps, and Stop unregisters the notifications and clears the triggers and
 * steps.
 */
using System;
using System.Collections.Generic;

public class GuideData
{
	public GuideConfig GuideConfig {get; private set;}
	public Dictionary<string, object> Data { get; private set;}
	public int CompleteCount;
	public int TriggerCount;
	public bool Complete;
	public int StepId;

	public ExtendList<GuideTrigger> ConditionList {get; private set;}
	public int StepIndex;	// 表示是第几个step
	public ExtendList<GuideStep> StepList {get; private set;}
	public Dictionary<string, object> ExtraData {get; private set;}	// 用于处理值的临时存储
	public GuideStep GuideCurrentStep {get; private set;}	// 当前的步骤
	public bool IsLastStep => StepIndex == StepList.Count - 1;


	public void ReloadData(Dictionary<string, object> data)
	{
		// Empty input leaves all fields unchanged. Later data is merged into the first dictionary
		// received, and the counters are then re-read from the merged result.
		if (data.isEmpty())
		{
			return;
		}

		if (Data == null)
		{
			Data = data;
		}
		else
		{
			Data.addEntriesFromDictionary(data);
		}

		CompleteCount = Data.intValue("completeCount");
		TriggerCount = Data.intValue("triggerCount");
		Complete = Data.boolValue("complete");
		StepId = Data.intValue("stepId");
	}

	public void UpdateGuideConfig(GuideConfig config)
	{
		this.GuideConfig = config;
	}

	/// <summary>
	/// Must run before CreateCondition or InitStep, because it creates the lists they fill.
	/// </summary>
	public void Init()
	{
		ClearExtraData();

		if (ConditionList == null)
		{
			ConditionList = new ExtendList<GuideTrigger>();
		}
		else
		{
			ConditionList.Clear();
		}

		if (StepList == null)
		{
			StepList = new ExtendList<GuideStep>();
		}
		else
		{
			StepList.Clear();
		}
	}

	public void ClearExtraData()
	{
		if (ExtraData == null)
		{
			ExtraData = new Dictionary<string, object>();
		}
		else
		{
			ExtraData.Clear();
		}
	}

	public void ClearTriggerAndStep()
	{
		foreach (var item in ConditionList.ToArray)
		{
			item.ClearGuideData();
		}

		foreach (var item in StepList.ToArray)
		{
			item.ClearGuideData();
		}

		ConditionList.Clear();
		StepList.Clear();
	}

	public void ResetTriggerAndStep()
	{
		ResetTrigger();
		ResetStep();
	}

	public void CreateCondition()
	{
		ConditionList.Clear();
		foreach (var name in GuideConfig.Trigger.Condition.List)
		{
			var trigger = GuideObjectFactory.NewGuideTrigger(name, this);
			
			ConditionList.Add(trigger);
		}
	}

	/// <summary>
	/// Every condition must pass, and an empty list counts as triggered. At the first failure, the
	/// loop stops and all triggers are reset. User data is cleared in both cases.
	/// </summary>
	public bool GuideTriggered()
	{
		bool isTriggered = true;
		foreach (var trigger in ConditionList.ToArray)
		{
			if (!trigger.GuideTriggered())
			{
				isTriggered = false;
				break;
			}
		}

		if (!isTriggered)
		{
			ResetTrigger();
		}

		ClearUserData();

		return isTriggered;
	}

	public bool CheckGuideTriggere()
	{
		var isTriggered = GuideTriggered();
		if (isTriggered)
		{
			// The order matters. The layer and current-guide state are set before Start builds the
			// steps, and only then is the first step's id available to report.
			Global.Instance.CreateGuideLayerNode();
			
			DataHandler<GuideDataHandler>.Instance.CurrentGuideData = this;

			DataHandler<GuideDataHandler>.Instance.IsGuiding = true;

			Global.Instance.controlType = GlobalControlType.Guide;

			Start();

			DataHandler<GuideDataHandler>.Instance.StepCompleteGuideData(this, GuideCurrentStep.Config.Id);
		}
		return isTriggered;
	}

	public void ResetTrigger()
	{
		foreach (var trigger in ConditionList.ToArray)
		{
			trigger.ResetTrigger();
		}
	}

	public void ClearUserData()
	{
		foreach (var trigger in ConditionList.ToArray)
		{
			trigger.ClearUserData();
		}
	}

	public void ResetStep()
	{
		foreach (var step in StepList.ToArray)
		{
			step.ResetStatus();
		}
	}

	public void ClearStep()
	{
		foreach (var step in StepList.ToArray)
		{
			step.Stop();
		}

		StepList.Clear();

		GuideCurrentStep = null;
	}

	public void InitStep()
	{
		foreach (var stepConfig in GuideConfig.Step)
		{
			var step = GuideObjectFactory.NewGuideStep(stepConfig, this);


			StepList.Add(step);
		}
	}

	public void GetGuideCurrentStep()
	{
		if (GuideCurrentStep != null)
		{
			// Stops the previous step before the new one starts.
			GuideCurrentStep.Stop();
		}

		GuideCurrentStep = StepList[StepIndex];
		
		GuideCurrentStep.Start();

		UnityEngine.Debug.Log("guide.GetGuideCurrentStep." + GuideCurrentStep.Config.InstanceName);
	}

	public void NextStep()
	{
		// At the last step the index stays put, so the last step is stopped and started again.
		int stepIndex = StepIndex + 1;
		if (stepIndex < StepList.Count)
		{
			StepIndex = stepIndex;
		}

		GetGuideCurrentStep();
	}

	public GuideStepConfig GetStepConfig(int stepId)
	{
		foreach (var step in GuideConfig.Step)
		{
			if (step.Id == stepId)
			{
				return step;
			}
		}
		// Null when no configured step has this id.
		return null;
	}

	public void EndGuide()
	{
		DataHandler<GuideDataHandler>.Instance.EndGuideData();
	}

	public void Start()
	{
		GameLib.NotificationCenter.NotificationCenter.Default.Register("PopupWindowOnShowNotification", this, (GameLib.NotificationCenter.NotificationMessage msg) => {
			var resourceName = ObjectConvert.toString(msg.UserInfo, null);
			HandlerPopupWindowOnShowStepComplete(resourceName);
		});

		GameLib.NotificationCenter.NotificationCenter.Default.Register("PopupWindowWillHideNotification", this, (GameLib.NotificationCenter.NotificationMessage msg) => {
			var resourceName = ObjectConvert.toString(msg.UserInfo, null);
			HandlerPopupWindowOnHideStepComplete(resourceName);
		});

		// Rebuilds the steps from configuration and restarts from the first one each time the
		// guide starts.
		ClearStep();
		InitStep();
		
		StepIndex = 0;
		GetGuideCurrentStep();
	}

	public void Stop()
	{
		GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister("PopupWindowOnShowNotification", this, null);
		GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister("PopupWindowWillHideNotification", this, null);

		// 清空数据
		ClearTriggerAndStep();
	}


	/// <summary>
	/// True only while guiding, when this guide is the current one, it has a current step, and that
	/// step does not set NotCheckPopup.
	/// </summary>
	private bool CommonHandlerGuideStatus()
	{
		if (!DataHandler<GuideDataHandler>.Instance.IsGuiding)
		{
			return false;
		}
		if (this.GuideConfig == null)
		{
			return false;
		}
		var currentGuideData = DataHandler<GuideDataHandler>.Instance.CurrentGuideData;
		if (currentGuideData == null)
		{
			return false;
		}
		if (currentGuideData.GuideConfig.Id != this.GuideConfig.Id)
		{
			return false;
		}
		if (currentGuideData.GuideCurrentStep == null)
		{
			return false;
		}
		if (currentGuideData.GuideCurrentStep.Config.NotCheckPopup)
		{
			return false;
		}
		return true;
	}

	private void HandlerPopupWindowOnShowStepComplete(string resourceName)
	{
	}

	private void HandlerPopupWindowOnHideStepComplete(string resourceName)
	{
	}


	
	/// <summary>
	/// Per-update tick forwarded to the running step; it does nothing before any step has started.
	/// </summary>
	public void UpdateStatus()
	{
		if (GuideCurrentStep == null)
		{
			return;
		}
		GuideCurrentStep.UpdateStatus();
	}
}
