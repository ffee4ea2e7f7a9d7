/*
 * Shows one mail's details and hands the close and reward clicks to actions a caller sets.
 * InitDetailView fills the title and the date, showing "永久" for permanent mails. It shows the
 * reward button unless the mail has a game reward that is already acknowledged.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace FenvaDex.Union
{
    /// <summary>
    /// 邮件详情页
    /// </summary>
    public class MailDetailUiScript : MonoBehaviour
    {
        [Header("根布局")] [SerializeField] private GameObject rootLayout;
        [Header("标题")] [SerializeField] private Text title;
        [Header("时间")] [SerializeField] private Text time;
        [Header("关闭按钮")] [SerializeField] private Button closeBtn;
        [Header("领取按钮")] [SerializeField] private Button rewardBtn;

        public Action CloseAction;
        public Action<MailEntity> GetRewardAction;
        private MailEntity _mailEntity;

        private void Start()
        {
            closeBtn.onClick.AddListener(() => CloseAction?.Invoke());
            // The listener reads _mailEntity at click time, so it gets the mail from the latest
            // InitDetailView or RewardBtnEnable call, not from Start.
            rewardBtn.onClick.AddListener(() => GetRewardAction?.Invoke(_mailEntity));
        }

        public void OnConfigurationChange(bool isLandscape)
        {
            // Landscape and portrait swap the same two sizes.
            rootLayout.GetComponent<RectTransform>().sizeDelta = isLandscape ? new Vector2(1395, 981) : new Vector2(981, 1395);
        }

        public void InitDetailView(MailEntity mailEntity)
        {
            _mailEntity = mailEntity;
            title.text = mailEntity.title;
            time.text = mailEntity.forever ? "永久" : TimeUtil.TimeStampToFormateDate(mailEntity.start_time, "M月d日");
            // A plain mail keeps the button visible; only a reward mail whose is_ack is true hides
            // it.
            RewardBtnEnable(!(mailEntity.hasGameReward && mailEntity.is_ack), mailEntity);
        }

        /// <summary>
        /// The button claims a reward mail, or closes a plain one; it is turned off once a reward is claimed.
        /// </summary>
        public void RewardBtnEnable(bool enable, MailEntity mailEntity)
        {
            _mailEntity = mailEntity;
            rewardBtn.gameObject.SetActive(enable);
        }
    }
}
