/*
 * Full-screen modal loading window that builds its own content pane and closes itself after a
 * matching scene load. OnInit subscribes to the scene manager events and registers for
 * LoadingCloseWindowNotification. OnSceneLoaded records the loaded scene's name and enables
 * closing. The notification handler then closes only when that name equals _sceneName. Dispose
 * removes every subscription made in OnInit. Showing skips animation, while hiding closes at once
 * and tells PopupManager to close its loading window.
 */
using DG.Tweening;
using FairyGUI;
using GameLib.NotificationCenter;
using LoadingUI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingWindow : Window
{
    public const string LoadingCloseWindowNotification = "LoadingCloseWindowNotification";
    public string PackageName { get; set; }

	public string ResourceName { get; set; }

    /// <summary>
    /// The scene whose load allows closing. Nothing in this class reassigns it, so only
    /// EducationScene lets the notification close the window.
    /// </summary>
    SceneName _sceneName = SceneName.EducationScene;


    BaseUISource _uiSource;

    /// <summary>
    /// Set by OnSceneLoaded; until then LoadingCloseWindowNotification has no effect.
    /// </summary>
    bool _canClose = false;

    string _closeName;

    bool _isBang;

    LoadingUI.LoadingNode _mainNode;

    public LoadingWindow()
	{
        _uiSource = new BaseUISource(true, new string[] { "LoadingUI", "CommonUI" });
        AddUISource(_uiSource);

       this.PackageName = "LoadingUI";
        this.ResourceName = "LoadingNode";
	}
	
	public override void Dispose()
	{
        UnityEngine.SceneManagement.SceneManager.sceneLoaded -= OnSceneLoaded;
        UnityEngine.SceneManagement.SceneManager.sceneUnloaded -= OnSceneUnloaded;
        UnityEngine.SceneManagement.SceneManager.activeSceneChanged -= OnActiveSceneChanged;
        _uiSource.RemovePackage();
        this.onRemovedFromStage.Remove(OnRemovedFromStageEvent);

        NotificationCenter.Default.RemoveRegister(LoadingCloseWindowNotification, this, null);
        base.Dispose();

	}

	protected override void OnInit()
	{
        base.OnInit();

        this.onRemovedFromStage.Add(OnRemovedFromStageEvent);

        // Dims the shared modal layer to 30 percent opacity while this window is modal.
        GRoot.inst.modalLayer.alpha = 0.3f;
        this.modal = true;
        contentPane = UIPackage.CreateObject(this.PackageName, this.ResourceName).asCom;

        this._isBang = Global.Instance.isBang;
        // On notched screens the pane is shrunk by the top and bottom insets and moved down by the
        // top inset. For example, a root 1334 high with insets 88 and 68 gives a pane 1178 high at
        // y 88.
        if (_isBang)
        {
            contentPane.SetSize(GRoot.inst.size.x, GRoot.inst.size.y - ScreenParams.IphoneXTopHeight - ScreenParams.IphoneXBottomHeight);
            xy = new Vector2(0, ScreenParams.IphoneXTopHeight);
        }
        else {
            contentPane.size = GRoot.inst.size;
        }

        // The as cast yields null if the created object is not a LoadingNode.
        _mainNode = this.contentPane as LoadingNode;


        UnityEngine.SceneManagement.SceneManager.sceneLoaded += OnSceneLoaded;
        UnityEngine.SceneManagement.SceneManager.sceneUnloaded += OnSceneUnloaded;
        UnityEngine.SceneManagement.SceneManager.activeSceneChanged += OnActiveSceneChanged;


        NotificationCenter.Default.Register(LoadingCloseWindowNotification, this, (a) =>
        {
            if(this._canClose)
            {
                // Both sides go through ObjectConvert.toString, so scene names are compared rather
                // than enum values. A null _closeName never matches.
                if(_closeName != null && _closeName == ObjectConvert.toString(_sceneName))
                {
                    ClosePopupWindow();
                }
            }
        });
    }

    public void OnRemovedFromStageEvent()
    {
        // Runs when the window leaves the stage; it triggers PopupManager's popup handling with
        // closePopupTriggerGuide set.
        SingletonData<PopupManager>.Instance.TriggerPopupOption(closePopupTriggerGuide:true);
    }

    void ClosePopupWindow()
    {
        CloseAndDispose();
    }


    void OnSceneLoaded(UnityEngine.SceneManagement.Scene scene, LoadSceneMode mode)
    {
        // The build index is cast straight to SceneName, so the enum order must match the build
        // settings order.
        SceneName sceneName = (SceneName)scene.buildIndex;

        UnityEngine.Debug.LogFormat("SceneLoaded buildIndex {0} mode {1}", sceneName, mode);
        _canClose = true;
        _closeName = ObjectConvert.toString(sceneName);
    }

    void OnSceneUnloaded(UnityEngine.SceneManagement.Scene scene)
    {
        UnityEngine.Debug.LogFormat("SceneUnloaded {0}", ((SceneName)scene.buildIndex).ToString());
    }

    void OnActiveSceneChanged(UnityEngine.SceneManagement.Scene previousScene, UnityEngine.SceneManagement.Scene scene)
    {
        SceneName newSceneName = (SceneName)scene.buildIndex;

        UnityEngine.Debug.LogFormat("ActiveSceneChanged from {0} to {1}", ((SceneName)previousScene.buildIndex).ToString(), newSceneName);
    }


    protected override void DoShowAnimation()
	{
        // There is no show animation; OnShown is called at once.
        OnShown();
	}

	protected override void DoHideAnimation()
	{
        // Hiding skips any fade: the window closes immediately and PopupManager is then told to
        // close its loading window.
        CloseLoadingWindow();
	}

    void CloseLoadingWindow()
    {
        UnityEngine.Debug.Log("CloseLoadingWindow");
        CloseAndDispose();
        SingletonData<PopupManager>.Instance.CloseLoadingWindow();
    }

    void CloseAndDispose()
    {
        // FairyGUI removes the window right away without its hide animation, and the true argument
        // also disposes it.
        this.root.HideWindowImmediately(this, true);
    }
}
