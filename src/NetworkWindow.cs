/*
 * Popup shown when a network time request fails, offering a retry; the constructor flag only picks
 * which prompt text appears. Both buttons close the window after setting the education node's NTP
 * status: ReShowWindow when a retry is started, Timeing otherwise.
 */
using CommonUI;
using DG.Tweening;
using LitJson;

public class NetworkWindow : PopupWindow<NetworkInfoMainNode>
{
    private bool _next;

    public NetworkWindow(bool next)
    {
        PackageName = "CommonUI";
        ResourceName = "NetworkInfoMainNode";
        _next = next;
    }

    public override void Dispose()
    {
        base.Dispose();
    }

    protected override void OnInit()
    {
        base.OnInit();
        mainNode.adapterNode.mainNode.titleLabel.text = LocalizedUtils.Format("网络连接失败");
        if (_next)
        {
            mainNode.adapterNode.mainNode.contentLabel.text = LocalizedUtils.Format("是否要重新请求网络？");
        }
        else
        {
            mainNode.adapterNode.mainNode.contentLabel.text = LocalizedUtils.Format("是否要再次请求网络？");
        }
        mainNode.adapterNode.mainNode.okBtn.title = LocalizedUtils.Format("    ");
        mainNode.adapterNode.mainNode.okBtn.onClick.Add(okBtnEvent);
        mainNode.adapterNode.mainNode.closeButton.onClick.Add(closeEvent);
    }
    
    private void okBtnEvent()
    {
        // A retry is only started while showNTPwindowCount is at most 3; above that the OK button
        // behaves exactly like the close button.
        if (educationNode.showNTPwindowCount <= 3)
        {
            Singleton<NTPManager>.Instance.checkSynchronizeTime(3600);
            educationNode.ntpStatus = EducationUI.NTPNetworkStatus.ReShowWindow;
            CloseBtnEvent();
        }
        else
        {
            closeEvent();
        }
    }

    private void closeEvent()
    {
        educationNode.ntpStatus = EducationUI.NTPNetworkStatus.Timeing;
        CloseBtnEvent();
    }
}
