using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// Short messages of the SDK demo, shown as the game's notice; the last one is kept and each is logged.
    /// </summary>
    public class ToastManager
    {
        public static readonly ToastManager Instance = new ToastManager();

        public string lastToast { get; private set; }

        public void ShowToast(string msg)
        {
            lastToast = msg;
            Debug.Log("Toast: " + msg);
            Global.Instance.showNoticeInformationNodeByString(msg);
        }
    }
}
