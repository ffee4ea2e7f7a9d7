/*
 * Drives the mail panel: it builds one list row per mail, opens a detail view when a row is
 * clicked, and acknowledges mails through the LightGameSDK. A mail without game rewards is
 * acknowledged as soon as it is opened, unless it is already read locally; a mail with rewards is
 * marked read locally on open and acknowledged only when the detail view's reward action fires.
 * Each frame it also resizes the root layout on orientation changes and handles Escape, closing
 * the detail view before the whole panel.
 */
using System;
using System.Collections.Generic;
using FenvaDex.Union;
using UnityEngine;
using UnityEngine.UI;

namespace FenvaDex.Union
{
    public class MailUiScript : MonoBehaviour
    {
        /// <summary>
        /// 邮件列表页
        /// </summary>
        [Header("邮件列表")] [SerializeField] private GameObject mailListUI;
        
        /// <summary>
        /// 邮件详情页
        /// </summary>
        [Header("邮件详情页")] 
        [SerializeField] private GameObject mailDetailUI;
        
        [Header("邮件列表关闭按钮")]
        [SerializeField] private Button MailListClose;
        
        [Header("根布局")] 
        [SerializeField] private GameObject rootLayout;

        [Header("邮件列表ListView")] 
        [SerializeField] private GameObject mailListView;

        /// <summary>
        /// Starts as portrait, so only a landscape first frame triggers a resize; a square screen
        /// counts as portrait.
        /// </summary>
        private bool isVerticalWithScreen = true;
        
        /// <summary>
        /// Invoked by the close button; MailUiManager subscribes its CloseMailUi here.
        /// </summary>
        public Action MailListCloseListener;

        private void Start()
        {
            MailListClose.onClick.AddListener(() =>
            {
                MailListCloseListener?.Invoke();
            });
        }

        private void Update()
        {
            // The flag makes the resize run once per orientation change rather than every frame.
            if (Screen.width > Screen.height)
            {
                if (isVerticalWithScreen)
                {
                    OnConfigurationChange(true);
                }

                isVerticalWithScreen = false;
            }
            else
            {
                if (!isVerticalWithScreen)
                {
                    OnConfigurationChange(false);
                }
                isVerticalWithScreen = true;
            }

            // Escape closes the detail view first; only a later press, with the list showing,
            // destroys the whole panel.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                if (GameObjectIsShowing(mailDetailUI))
                {
                    mailDetailUI.gameObject.SetActive(false);
                }
                else if (GameObjectIsShowing(mailListUI))
                {
                    MailUiManager.Instance.CloseMailUi(); 
                }
            }
        }
        
        /// <summary>
        /// 处理横竖屏切换
        /// </summary>
        /// <param name="isLandscape"></param>
        private void OnConfigurationChange(bool isLandscape)
        {
            var rectTransform =  rootLayout.GetComponent<RectTransform>();
            // Landscape swaps the portrait size, e.g. 981x1395 becomes 1395x981, and the detail
            // view is told the same orientation.
            var x = isLandscape ? 1395 : 981;
            var y = isLandscape ? 981 : 1395; 
            var newSizeDelta = new Vector2(x, y);
            rectTransform.sizeDelta = newSizeDelta;
            mailDetailUI.GetComponent<MailDetailUiScript>().OnConfigurationChange(isLandscape);
        }

        /// <summary>
        /// 初始化邮件列表UIi
        /// </summary>
        /// <param name="mailEntities"></param>
        public void InitMailList(List<MailEntity> mailEntities)
        {
            foreach (var mail in mailEntities)
            {
                InitMailListItem(mail);
            }
        }

        private void InitMailListItem(MailEntity mailEntity)
        {
            // Null entries are logged and skipped, so a partly null list still builds its other
            // rows.
            if (null == mailEntity)
            {
                Log.D("mailEntity is null...");
                return;
            }
            
            // With worldPositionStays true the clone keeps the prefab's world transform, so scale
            // and z are reset next; SetAsLastSibling keeps rows in list order.
            var itemGameObject = Instantiate(PrefabLoader.LoadMailListItem(), mailListView.transform,true);
            itemGameObject.transform.localScale = new Vector2(1, 1);
            itemGameObject.transform.SetAsLastSibling();
            UiUtil.ResetPosZTo0(itemGameObject);
            itemGameObject.GetComponent<MailListItemScript>().InitItem(mailEntity,ItemClickListener);
        }
        

        /// <summary>
        /// Ties an SDK acknowledgement result to the mail and the detail view that were current
        /// when it was sent.
        /// </summary>
        private class AckMailListner : ILGMailAckCallBack
        {
            private MailEntity _mailEntity;
            private MailDetailUiScript _mailDetailUiScript;

            public AckMailListner(MailEntity mailEntity,MailDetailUiScript mailDetailUiScript)
            {
                _mailEntity = mailEntity;
                _mailDetailUiScript = mailDetailUiScript;
            }
            
            
            public void OnSuc()
            {
                // After success the reward button is disabled, since it receives !is_ack, which is
                // now false.
                _mailEntity.is_ack = true;
                _mailDetailUiScript.RewardBtnEnable(!_mailEntity.is_ack, _mailEntity);
                // Only reward mails show a success prompt; others are recorded as read in local
                // storage, which the row and the click handler both check.
                if (_mailEntity.hasGameReward)
                {
                    PromptManager.Instance.Show("领取成功", null);
                }
                else
                {
                    LiteDataUtil.SetMailHaveRead(_mailEntity.id);
                }
            }

            public void OnFail(int code, string msg)
            {
                // Failures log and toast the SDK's code and message; is_ack and the reward button
                // are left unchanged.
                var failStr = "领取邮件失败：code=" + code + "，msg=" + msg;
                Log.E(failStr);
                ToastManager.Instance.ShowToast(failStr);
            }
        }

        /// <summary>
        /// 邮件列表Item的点击回调
        /// </summary>
        /// <param name="mailEntity"></param>
        /// <param name="mailListItemScript"></param>
        private void ItemClickListener(MailEntity mailEntity,MailListItemScript mailListItemScript)
        {
            var mailDetailUiCallback = mailDetailUI.GetComponent<MailDetailUiScript>();
                
            // Example: a mail without reward that is not yet read locally is acknowledged on
            // opening; one already read locally is not sent again.
            if (!mailEntity.hasGameReward && !LiteDataUtil.IsReadMail(mailEntity.id))
            {
                LightGameSdkHelper.LightGameSDK.AckMail(new[]{mailEntity.id}, new AckMailListner(mailEntity,mailDetailUiScript: mailDetailUI.GetComponent<MailDetailUiScript>()));
            }
                
            mailDetailUiCallback.InitDetailView(mailEntity);
            mailDetailUI.SetActive(true);
            // Callbacks are reassigned on every click, replacing those set for the previously
            // opened mail.
            mailDetailUiCallback.CloseAction = CloseDetailUiListener;
            mailDetailUiCallback.GetRewardAction = GetRewardListener;
            mailListItemScript.CloseRedStateTips();
            // Reward mails count as read once opened, even though their server acknowledgement
            // waits for the reward action.
            if (mailEntity.hasGameReward)
            {
                LiteDataUtil.SetMailHaveRead(mailEntity.id); 
            }
        }
        
        /// <summary>
        /// 领取奖励的回调
        /// 客户端需要处理两种情况：
        /// 1、无奖励：直接关闭邮件详情页即可（sdk已经标记已读了）
        /// 2、有奖励：领取奖励，并上报确定邮件已读
        /// </summary>
        /// <param name="mailEntity"></param>
        private void GetRewardListener(MailEntity mailEntity)
        {
            Log.D("GetRewardListener");
            // Reward mails are acknowledged here; for others the action only closes the detail
            // view.
            if (mailEntity.hasGameReward)
            {
                AckMail(mailEntity);
            }
            else
            {
                mailDetailUI.SetActive(false);
            }
        }
        
        /// <summary>
        /// 关闭邮件详情页的回调
        /// </summary>
        private void CloseDetailUiListener()
        {
            mailDetailUI.SetActive(false);
        }

        /// <summary>
        /// 上报邮件已读
        /// </summary>
        /// <param name="mailEntity"></param>
        private void AckMail(MailEntity mailEntity)
        {
            LightGameSdkHelper.LightGameSDK.AckMail(new []{mailEntity.id},
                new AckMailListner(mailEntity,mailDetailUI.GetComponent<MailDetailUiScript>()));
        }

        /// <summary>
        /// A null reference is logged and treated as hidden; activeSelf ignores whether parents are
        /// active.
        /// </summary>
        private bool GameObjectIsShowing(GameObject go)
        {
            if (null == go)
            {
                Debug.LogError("GameObject is null...");
                return false;
            }
            return go.activeSelf;
        }
    }
}
