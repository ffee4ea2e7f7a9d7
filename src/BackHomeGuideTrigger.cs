/*
 * Re-checks a guide whenever "BackHomeGuideCheckNotification" is posted. It reports the guide as
 * triggered only while the education node exists, the education scene is active and no popup
 * window is open.
 */
using UnityEngine;
using GameLib.NotificationCenter;

public class BackHomeGuideTrigger : GuideTrigger
{
    private const string BackHomeGuideTriggerKey = "BackHomeGuideTrigger";

    public BackHomeGuideTrigger()
    {
        // The name, key and handler here must match the RemoveRegister call in ClearNotification,
        // or the registration stays behind.
        NotificationCenter.Default.Register("BackHomeGuideCheckNotification", BackHomeGuideTriggerKey, BackHomeEvent);
    }

    private void BackHomeEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }
    
    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister("BackHomeGuideCheckNotification", BackHomeGuideTriggerKey, BackHomeEvent);
    }
    
    protected override void CheckTrigger()
    {
        Triggered = false;
        
        if (EducationUI.EducationNode.Instance == null)
        {
            return;
        }

        if (!Global.Instance.IsEduScene())
        {
            return;
        }
        
        if (SingletonData<PopupManager>.Instance.GetTopWindow() != null)
        {
            return;
        }

        Triggered = true;
    } 
    
}
