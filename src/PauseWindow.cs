/*
 * Popup that calls increaseCompanyTime when initialised and decreaseCompanyTime when hidden, under
 * the same guard so the calls stay paired; set disablePaused before OnInit runs.
 */
using FairyGUI;

public class PauseWindow<T> : PopupWindow<T> where T : GComponent
{
    public bool disablePaused { get; set; }

    protected override void OnInit()
    {
        base.OnInit();
        if (!disablePaused && educationNode != null)
        {
            educationData.increaseCompanyTime();
        }
    }

    public override void HideImmediately()
    {
        if (!disablePaused && educationNode != null)
        {
            educationData.decreaseCompanyTime();
        }
        base.HideImmediately();
    }
}
