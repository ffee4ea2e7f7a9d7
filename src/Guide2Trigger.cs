/*
 * Re-checks a guide when "Guide2CheckNotification" is posted. It triggers while the education node
 * exists, the top popup is absent or is the company upgrade window, and mainData.currentCompany
 * equals 2.
 */
using UnityEngine;
using GameLib.NotificationCenter;

public class Guide2Trigger : GuideTrigger
{
    private const string Guide2TriggerKey = "Guide2TriggerKey";

    public Guide2Trigger()
    {
        NotificationCenter.Default.Register("Guide2CheckNotification", Guide2TriggerKey, BackHomeEvent);
    }

    private void BackHomeEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }
    
    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister("Guide2CheckNotification", Guide2TriggerKey, BackHomeEvent);
    }
    
    protected override void CheckTrigger()
    {
        Triggered = false;
        
        if (EducationUI.EducationNode.Instance == null)
        {
            return;
        }
        
        var topWindow = SingletonData<PopupManager>.Instance.GetTopWindow();
        // The company upgrade window is the one popup allowed to stay open; any other window on
        // top blocks the trigger.
        if (topWindow != null && !(topWindow is CompanyUpgradeWindow))
        {
            return;
        }

        if (EducationUI.EducationNode.Instance.mainData.currentCompany != 2)
        {
            return;
        }
        Triggered = true;
    }
    
}
