using FairyGUI;

/// <summary>
/// What PopupManager and the back key need from a pop-up window.
/// </summary>
public interface IPopupWindow
{
    GComponent MainNode { get; }

    bool HasBackgroundAlphaChannel { get; }

    float BackgroundAlpha { get; }

    string ResourceName { get; }

    bool OnShowWindow { get; }

    bool CanQuit();

    void CloseWindowDoEvent(OnRemovedFromStageEvent removedFromStageEvent = null);

    void reloadTopResource();
}
