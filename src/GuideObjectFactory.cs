/*
 * Creates guide steps and triggers from type names in configuration, using Type.GetType and a
 * parameterless constructor, then initialises each with the guide's config. When a name does not
 * resolve, it logs the guide and step details and returns null.
 */
using System;

public class GuideObjectFactory
{
	public static GuideStep NewGuideStep(GuideStepConfig stepConfig, GuideData guideData)
	{
		// Type.GetType needs a name that resolves in the calling assembly or core library, or an
		// assembly-qualified name.
		Type type = Type.GetType(stepConfig.InstanceName);
		if (type == null)
		{
			UnityEngine.Debug.LogError(
				string.Format("没找到步骤实例：guideId:{0}, guideName:{1}, stepId:{2}, step instanceName:{3}",
				guideData.GuideConfig.Id, guideData.GuideConfig.GuideName, 
				stepConfig.Id, stepConfig.InstanceName));
			return null;
		}
		var step = Activator.CreateInstance(type) as GuideStep;
		step.Init(stepConfig, guideData.GuideConfig);

		return step;
	}
	
	public static GuideTrigger NewGuideTrigger(string triggerName, GuideData guideData)
	{
		Type type = Type.GetType(triggerName);
		if (type == null)
		{
			UnityEngine.Debug.LogError(
				string.Format("没找到触发实例：guideId:{0}, guideName:{1}, triggerName:{2}",
				guideData.GuideConfig.Id, guideData.GuideConfig.GuideName, triggerName));
			return null;
		}
		var trigger = Activator.CreateInstance(type) as GuideTrigger;
		trigger.Init(guideData.GuideConfig);

		return trigger;
	}
}
