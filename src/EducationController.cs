/*
 * Sets up and tears down the education scene from Unity's lifecycle hooks. Awake reloads settings,
 * spawns the TrashMan object, raises the global multi-touch count, creates a hidden guide layer,
 * loads two UI packages, builds the panel and starts EducationNode. OnDestroy reverses the
 * counter, TrashMan and package steps. Start runs after Awake; it closes the loading and
 * transition windows, starts the music and sets the frame rate. The static eduPanel exposes the
 * built panel to other code and is null once this object is destroyed.
 */
using System.Collections.Generic;
using DG.Tweening;
using EducationUI;
using FairyGUI;
using GameLib.NotificationCenter;
using UnityEngine;
using UnityEngine.Rendering;

public class EducationController : MonoBehaviour
{
    /// <summary>
    /// Records every package added in Awake so that OnDestroy removes exactly the same set.
    /// </summary>
    private List<string> _addPackageList = new List<string>();

    public static UIPanel eduPanel;

    public const string ResourceName = "EducationAdapterNode";

    private void Awake()
    {
        LogUtils.PropertyTestLog("Profile EducationController Awake ");
        SettingManager.Instance.ReloadCurrentSceneData();
        awakeTrashMan();
        Global.Instance.increaseMultiTouchCount();

        // 创建引导的层级
        Global.Instance.CreateGuideLayerNode();
        Global.Instance.GuideLayer.visible = false;
      
        LogUtils.PropertyTestLog("Profile EducationController ReloadLevel ");

        _addPackageList.Add("EducationBg1UI");
        _addPackageList.Add("EducationUI");
        foreach (string one in _addPackageList)
        {
            CacheManager.AddPackage(one);
        }

        LogUtils.PropertyTestLog("Profile EducationController AddPackage ");

        Resources.UnloadUnusedAssets();
        LogUtils.PropertyTestLog("Profile EducationController UnloadUnusedAssets ");

        // The packages must be registered before CreateUI, because the panel builds its component
        // from the EducationUI package.
        var p = GetComponent<UIPanel>();
        p.packageName = "EducationUI";
        p.componentName = ResourceName;
        p.CreateUI();
        eduPanel = p;
        
        EducationNode.Instance.start();
        
        LogUtils.PropertyTestLog("Profile EducationController CreateUI ");

        Global.Instance.sceneType = GlobalSceneType.SceneTypeEdu;
    }

    private void OnDestroy()
    {
        Global.Instance.decreaseMultiTouchCount();
        eduPanel = null; 
        GameSoundManager.stopMusic();

        StopAllCoroutines();

        // 释放内存管理
        destroyTrashMan();

        foreach (string one in _addPackageList)
        {
            CacheManager.RemovePackage(one);
        }
        _addPackageList.Clear();
        
    }

    #region trashMan

    private void awakeTrashMan()
    {
        // Instantiates a copy of the TrashManObject prefab; the TrashMan component is fetched only
        // for the log line.
        Transform temp = Instantiate(
            SingletonData<FileUtils>.Instance.LoadFromFile<Transform>("TrashManObject.prefab"));
        TrashMan man = temp.gameObject.GetComponent<TrashMan>();
        Debug.Log("trashMan " + man);
    }

    // 释放trashMan 用过Destroy来释放非常慢 所以需要这样处理
    private void destroyTrashMan()
    {
        if (TrashMan.instance == null)
            return;

        Destroy(TrashMan.instance.gameObject);
        // Clearing the static reference makes any later call return early.
        TrashMan.instance = null;
    }

    #endregion


    private void Start()
    {
        LogUtils.PropertyTestLog("Profile EducationController Start ");

        NotificationCenter.Default.Post("LoadingCloseWindowNotification");
        NotificationCenter.Default.Post("TransitionCloseWindowNotification");

        LogUtils.PropertyTestLog("Profile EducationController Post Notification ");

        GameSoundManager.playMusic("EducationBGM");
        LogUtils.PropertyTestLog("Profile EducationController playMusic ");

        LogUtils.PropertyTestLog("Profile EducationController ReloadBuilding ");

        Application.targetFrameRate = 60;
    }
}
