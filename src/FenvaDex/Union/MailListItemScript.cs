/*
 * Binds one mail row: an ellipsized title, a date or a permanent label, an unread marker, and a
 * click callback that hands both the mail and the row back to the list owner.
 */
using UnityEngine;
using UnityEngine.UI;

namespace FenvaDex.Union
{
    /// <summary>
    /// 邮件列表Item
    /// </summary>
    public class MailListItemScript : MonoBehaviour
    {
        [Header("标题")] [SerializeField] private Text title;
        
        [Header("时间")] [SerializeField] private Text time;

        [Header("未读提示")] [SerializeField] private Image unReadTips;
        
        [Header("item按钮")] [SerializeField] private Button ItemBtn;

        public void InitItem(MailEntity mailEntity, System.Action<MailEntity, MailListItemScript> itemClickListener)
        {
            UiUtil.SetTextWithEllipsis(title, mailEntity.title);
            string timeStr = mailEntity.forever ? "永久" : TimeUtil.TimeStampToFormateDate(mailEntity.start_time, "M月d日");
            time.text = timeStr;
            
            // The marker is hidden when the server has acknowledged the mail or local storage
            // marks it read; otherwise it keeps its prefab state.
            if (mailEntity.is_ack || LiteDataUtil.IsReadMail(mailEntity.id))
            {
                CloseRedStateTips();
            }
            
            // Passing this row lets the click handler hide its unread marker.
            ItemBtn.onClick.AddListener(()=>itemClickListener?.Invoke(mailEntity,this));
        }

        public void CloseRedStateTips()
        {
            unReadTips.gameObject.SetActive(false);
        }
    }
}
