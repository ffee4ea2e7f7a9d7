/*
 * Triggers its guide only while PopupManager reports no top window, meaning no popup is open.
 */
using UnityEngine;

public class MainSceneGuideTrigger : GuideTrigger
{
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
