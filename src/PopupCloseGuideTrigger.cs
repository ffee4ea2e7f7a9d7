/*
 * Re-checks its guide each time a popup window is hidden, and triggers only if no popup is left on
 * top.
 */
using UnityEngine;
using GameLib.NotificationCenter;

public class PopupCloseGuideTrigger : GuideTrigger
{
    public PopupCloseGuideTrigger()
    {
        NotificationCenter.Default.Register("PopupWindowOnHideNotification", this, triggerEvent);
    }

    private void triggerEvent(NotificationMessage msg)
    {
        string resName = msg.UserInfo.ToString();
        
        // A null or empty trigger ResourceName reacts to every hidden window. Otherwise only the
        // window whose resource name arrives in UserInfo matches.
        if (GuideConfig.Trigger.ResourceName == null || GuideConfig.Trigger.ResourceName.Length == 0 || GuideConfig.Trigger.ResourceName == resName)
        {
            CheckCanOperation();
        }
    }
    
    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister("PopupWindowOnHideNotification", this, triggerEvent);
    }

    protected override void CheckTrigger()
    {
        Triggered = false;
        if (SingletonData<PopupManager>.Instance.GetTopWindow() != null)
        {
            return;
        }

        Triggered = true;
    }
}
