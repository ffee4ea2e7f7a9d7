/*
 * Registers the StartUI package in Awake and builds the full-screen StartNode panel in Start.
 * After a one-second delay run on that node, it loads the Loading scene. OnDestroy removes the
 * package again.
 */
using DG.Tweening;
using FairyGUI;
using StartUI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartController : MonoBehaviour
{
    public const string PackageName = "StartUI";

    void Awake()
    {
        CacheManager.AddPackage(PackageName);
    }

    void Start()
    {
        Application.targetFrameRate = 60;

        InitStart();
    }

    void InitStart()
    {
        StartUIBinder.BindAll();
        var p = GetComponent<UIPanel>();
        p.packageName = PackageName;
        p.componentName = "StartNode";
        p.CreateUI();
        GObject n = p.ui as StartNode;
        n.MakeFullScreen();

        FairyGUIAction.runDelayAction(n, 1f, () => { SceneManager.LoadScene("Loading"); });
    }

    void OnDestroy()
    {
        CacheManager.RemovePackage(PackageName);
    }
}
