/*
 * Re-checks a guide when "Guide3CheckNotification" is posted. It triggers while the education node
 * exists, no popup other than the company upgrade window is on top, and
 * mainData.isPrizeSystemUnlock is true.
 */
using UnityEngine;
using GameLib.NotificationCenter;

public class Guide3Trigger : GuideTrigger
{
    private const string Guide3TriggerKey = "Guide3TriggerKey";

    public Guide3Trigger()
    {
        NotificationCenter.Default.Register("Guide3CheckNotification", Guide3TriggerKey, BackHomeEvent);
    }

    private void BackHomeEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }
    
    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister("Guide3CheckNotification", Guide3TriggerKey, BackHomeEvent);
    }
    
    protected override void CheckTrigger()
    {
        // Triggered is cleared first, so each early return leaves the trigger off; only passing
        // all three checks sets it.
        Triggered = false;
        
        if (EducationUI.EducationNode.Instance == null)
        {
            return;
        }
        
        var topWindow = SingletonData<PopupManager>.Instance.GetTopWindow();
        if (topWindow != null && !(topWindow is CompanyUpgradeWindow))
        {
            return;
        }

        if (EducationUI.EducationNode.Instance.mainData.isPrizeSystemUnlock == false)
        {
            return;
        }
        Triggered = true;
    }
    
}
