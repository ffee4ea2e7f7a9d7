/*
 * Unity component that forwards its lifecycle and application events to the Global singleton and
 * hosts coroutines for async scene loading and asset unloading. Because these coroutines run on
 * this MonoBehaviour, destroying it ends them, and OnDestroy stops them before telling Global.
 * UnloadUnusedAssets clears several static caches first, then runs its callback only after Unity
 * finishes freeing assets.
 */
using System.Collections;
using GameLib.NotificationCenter;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GlobalController : MonoBehaviour {

    public static bool beingQuit;

    private void Awake() {
        LogUtils.PropertyTestLog($"Profile GlobalController Awake ");

        Global.Instance.Awake();
    }

    private void Start() {
        LogUtils.PropertyTestLog($"Profile GlobalController Start ");

        Global.Instance.Start();
    }

    private void Update() {
        Global.Instance.Update();
    }

    // 如果Global没有被DontDestroyOnLoad，则切换场景时，添加的子模块会被销毁，也会导致Coroutine挂掉
    private void OnDestroy() {
        StopAllCoroutines();
        Global.Instance.OnDestroy();
    }

    private void OnApplicationQuit() {
        Global.Instance.OnApplicationQuit();
        // Static, so once set here, after Global has handled quit, it stays true for the rest of
        // the process.
        beingQuit = true;
        Debug.Log("OnApplicationQuit");
    }

    protected void OnApplicationPause(bool pauseStatus) {
        Global.Instance.OnApplicationPause(pauseStatus);
    }

    protected void OnApplicationFocus(bool focusStatus) {
        Global.Instance.OnApplicationFocus(focusStatus);
    }

    // 游戏从后台恢复运行
    private void DidBecomeActive(string param) {

        LogUtils.Log("游戏回复"); 
        GameSDK.ChannelManager.Instance.InitOrActiviteAccountSDK();
    }

    private void OnLowMemory() {
        // 发生低内存警告时 => 强行卸载未使用的AssetBundle
        Debug.Log("OnLowMemory");
        Resources.UnloadUnusedAssets();
    }

    public void LoadNewScene(SceneName sceneIndex) {
        StartCoroutine(LoadNewSceneAsync(sceneIndex));
    }

    private IEnumerator LoadNewSceneAsync(SceneName sceneIndex) {
        yield return new WaitForSeconds(0.1f); // 关掉界面后再加载场景，防止内存计算混乱。
        Debug.Log("Loading sceneIndex:" + sceneIndex);
        // Scenes are loaded by build index, so each SceneName value must equal its scene's index
        // in the build settings.
        AsyncOperation async = SceneManager.LoadSceneAsync((int) sceneIndex);
        while (!async.isDone) {
            yield return null;
        }
    }

    public void UnloadUnusedAssets(System.Action callback) {
        // 清理缓存的数据结构
        DateTimeFormatter.Clear();
        UniqueString.Clear();
        GameLib.NotificationCenter.NotificationMessage.Clear();
        StartCoroutine(UnloadUnusedAssetsAsync(callback));
    }

    private IEnumerator UnloadUnusedAssetsAsync(System.Action callback) {
        Debug.Log("Resources.UnloadUnusedAssets");
        AsyncOperation async = Resources.UnloadUnusedAssets();
        while (!async.isDone) {
            yield return null;
        }
        // Runs only after the unload has finished; a null callback throws here.
        callback();
    }

}
