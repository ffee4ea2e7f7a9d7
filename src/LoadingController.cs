/*
 * Applies global input and FairyGUI settings when this object starts: multi-touch is turned off,
 * the frame rate is set to 60 and the touch sensitivities are set. It then registers a bold font
 * under a family name and shows the loading window. OnDestroy unregisters the font.
 */
using DG.Tweening;
using FairyGUI;
using UnityEngine;
using LoadingUI;
using UnityEngine.SceneManagement;

public class LoadingController : MonoBehaviour
{
    private BaseFont _font;

    void Awake()
    {
    }

    void Start()
    {
        Input.multiTouchEnabled = false;
        Application.targetFrameRate = 60;
        UIConfig.modalLayerColor = new Color(0, 0, 0, 1);
        UIConfig.touchScrollSensitivity = 80;
        UIConfig.touchDragSensitivity = 0;

        SettingManager.Instance.SetDefaultFont(null);
        // 默认字体处理
        _font = FontManager.GetFont("res/Fonts/Alibaba-PuHuiTi-Bold");
        FontManager.RegisterFont(_font, "Alibaba PuHuiTi B");

        //显示Loading加载界面
        InitLoading();
    }

    void InitLoading()
    {
        LogUtils.PropertyTestLog("Profile LoadingController InitLoading ");

        LoadingUIBinder.BindAll();
        new LoadingWindow().Show();

        LogUtils.PropertyTestLog("Profile LoadingController ShowWindow LoadingWindow ");
    }

    void OnDestroy()
    {
        FontManager.UnregisterFont(_font);
    }
}
