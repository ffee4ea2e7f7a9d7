/*
 * Covers a scene change or a window switch and closes once the target is ready. TransitionType
 * picks the path. Scene loads the Loading scene first; that load frees unused assets and loads
 * _sceneName, and any later scene load sets _canClose. Window frees unused assets and then marks
 * the window closable directly. checkCloseWindow closes after a short delay and is reached from
 * loadNewSceneWindow or from TransitionCloseWindowNotification, so in the Scene path closing waits
 * for that notification. The background fades in on show and out on hide.
 */
using DG.Tweening;
using FairyGUI;
using GameLib.NotificationCenter;
using LoadingUI;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plain int constants used as the type argument of the TransitionWindow constructor.
/// </summary>
public class TransitionType
{
    public const int Scene = 0;
    public const int Window = 1;
}

public class TransitionWindow : PopupWindow<TransitionUI.TransitionNode>
{
    public const string TransitionCloseWindowNotification = "TransitionCloseWindowNotification";

    int _type;
    /// <summary>
    /// Target scene to load after the Loading scene; loadNewSceneWindow also uses it to choose
    /// music.
    /// </summary>
    SceneName _sceneName = SceneName.LoadingTransitionScene;
    bool _canClose = false;
    BaseUISource _uiSource;
    public TransitionWindow(SceneName sceneName = SceneName.LoadingTransitionScene, int type=TransitionType.Scene)
    {
        this._sceneName = sceneName;
        this._type = type;
        _uiSource = new BaseUISource(true, new string[] { "TransitionUI" });
        UnityEngine.Debug.Log("Profile TransitionWindow Construct " + Time.realtimeSinceStartup);
        AddUISource(_uiSource);
        UnityEngine.Debug.Log("Profile TransitionWindow AddUISource " + Time.realtimeSinceStartup);

        this.ClosePopupTriggerGuide = false;
        this.PackageName = "TransitionUI";
        this.ResourceName = "TransitionNode";
        this.NeedCheckIsBang = true;



    }

    public override void Dispose()
    {
        UnityEngine.SceneManagement.SceneManager.sceneLoaded -= OnSceneLoaded;
        UnityEngine.SceneManagement.SceneManager.sceneUnloaded -= OnSceneUnloaded;
        UnityEngine.SceneManagement.SceneManager.activeSceneChanged -= OnActiveSceneChanged;
        _uiSource.RemovePackage();

        // Unregisters the handler added in OnInit, so a disposed window no longer reacts to the
        // close notification.
        NotificationCenter.Default.RemoveRegister(TransitionCloseWindowNotification, this, null);
        base.Dispose();
    }

    protected override void OnInit()
    {
        UnityEngine.Debug.Log("Profile TransitionWindow OnInit " + Time.realtimeSinceStartup);
        base.OnInit();
        ProhibitAppQuit = false;
        CanAppQuit = false;
        UnityEngine.Debug.Log("Profile TransitionWindow base OnInit " + Time.realtimeSinceStartup);
        this.HasBackgroundAlphaChannel = false;

        // Reset on each init so closing waits until OnSceneLoaded or loadNewSceneWindow sets it
        // again.
        _canClose = false;


        UnityEngine.SceneManagement.SceneManager.sceneLoaded += OnSceneLoaded;
        UnityEngine.SceneManagement.SceneManager.sceneUnloaded += OnSceneUnloaded;
        UnityEngine.SceneManagement.SceneManager.activeSceneChanged += OnActiveSceneChanged;

        NotificationCenter.Default.Register(TransitionCloseWindowNotification, this, (a) =>
        {
            checkCloseWindow();
        });
    }

    protected override void OnShown()
    {
        base.OnShown();
        if(_sceneName == SceneName.LoadingTransitionScene)
        {
            loadTransition();
        }
        else
        {
            loadTransition();
        }
    }

    protected override void DoShowAnimation()
    {
        // Fades the background from 0.8 to fully opaque over 0.1 seconds and calls OnShown only
        // afterwards, so loading starts behind a covered screen.
        _mainNode.bg.alpha = 0.8f;
        Sequence seq = FairyGUIAction.createSequence(this);
        seq.Append(GObjectConvert.fadeTo(_mainNode.bg, 1f, 0.1f));
        seq.AppendCallback(() =>
        {
            OnShown();
        });
    }

    protected override void DoHideAnimation()
    {
        // Hiding fades the background from fully opaque to transparent over 0.1 seconds, then
        // calls HideImmediately.
        _mainNode.bg.alpha = 1;
        Sequence seq = FairyGUIAction.createSequence(this);
        seq.Append(GObjectConvert.fadeTo(_mainNode.bg, 0f, 0.1f));
        seq.AppendCallback(() =>
        {
            HideImmediately();
        });
    }

    void closePopupWindow()
    {
        ClosePopupWindow(false, true);
    }

    void OnSceneUnloaded(UnityEngine.SceneManagement.Scene scene)
    {
        UnityEngine.Debug.Log("Profile TransitionWindow OnSceneUnloaded " + Time.realtimeSinceStartup);
        UnityEngine.Debug.LogFormat("SceneUnloaded {0}", ((SceneName)scene.buildIndex).ToString());
    }

    void OnActiveSceneChanged(UnityEngine.SceneManagement.Scene previousScene, UnityEngine.SceneManagement.Scene scene)
    {
        UnityEngine.Debug.Log("Profile TransitionWindow OnActiveSceneChanged " + Time.realtimeSinceStartup);
        SceneName newSceneName = (SceneName)scene.buildIndex;

        UnityEngine.Debug.LogFormat("ActiveSceneChanged from {0} to {1}", ((SceneName)previousScene.buildIndex).ToString(), newSceneName);
    }


    void OnSceneLoaded(UnityEngine.SceneManagement.Scene scene, LoadSceneMode mode)
    {
        SceneName sceneName = (SceneName)scene.buildIndex;

        UnityEngine.Debug.Log("Profile TransitionWindow OnSceneLoaded " + Time.realtimeSinceStartup);
        UnityEngine.Debug.LogFormat("SceneLoaded buildIndex {0} mode {1}", sceneName, mode);

        // Reaching the Loading scene is the midpoint of the Scene path: unused assets are freed,
        // then the real target is loaded. Any other scene, including the target, only marks the
        // window closable; the actual close still needs checkCloseWindow.
        if (sceneName == SceneName.Loading)
        {
            Global.Instance.UnloadUnusedAssets(() =>
            {
                Global.Instance.LoadNewScene(_sceneName);
            });
        }
        else
        {
            _canClose = true;
        }
    }

    void loadTransition()
    {
        // All other windows are hidden first, with this window passed as the one to keep.
        SingletonData<PopupManager>.Instance.HideAllWindow(this);
        // Scene mode loads the Loading scene, and OnSceneLoaded continues from there. Window mode
        // loads no scene and only frees assets before finishing.
        if(_type == TransitionType.Scene)
        {
            Global.Instance.LoadNewScene(SceneName.Loading);
        }
        else
        {
            Global.Instance.UnloadUnusedAssets(() =>
            {
                loadNewSceneWindow();
            });
        }
    }

    void loadNewSceneWindow()
    {
        // Only EducationScene starts background music here.
        if(_sceneName == SceneName.EducationScene)
        {
            GameSoundManager.playMusic("EducationBGM", 1.0f, 0f);
        }

        // Sets the flag before checkCloseWindow, which ignores calls while it is false.
        _canClose = true;
        checkCloseWindow();
    }

    void checkCloseWindow()
    {
        // Calls made before _canClose is set are dropped, not queued, so a later notification or
        // loadNewSceneWindow must call again. Once closable, the close runs 0.25 seconds later on
        // a sequence created with this window.
        if (_canClose)
        {
            if (_sceneName == SceneName.LoadingTransitionScene)
            {
                Sequence seq = FairyGUIAction.createSequence(this);
                seq.AppendInterval(0.25f);
                seq.OnComplete(() =>
                {
                    closePopupWindow();
                });
            }
            else
            {
                Sequence seq = FairyGUIAction.createSequence(this);
                seq.AppendInterval(0.25f);
                seq.OnComplete(closePopupWindow);
            }
        }
    }
}
