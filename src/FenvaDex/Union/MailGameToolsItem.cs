/*
 * Fills one mail attachment cell from a GameToolsEntity, showing its count and using its id as the
 * name text.
 */
using FenvaDex.Union;
using UnityEngine;
using UnityEngine.UI;

namespace FenvaDex.Union
{
    /// <summary>
    /// 附件Item
    /// </summary>
    public class MailGameToolsItem : MonoBehaviour
    {
        [Header("奖励图片显示")] [SerializeField] private Image rewardImage;
        
        [Header("奖励数量角标")] [SerializeField] private Text countText;
        
        [Header("名称角标")] [SerializeField] private Text nameText;

        public void InitItem(GameToolsEntity gameToolsEntity)
        {
            // Appending an empty string turns the count into text, e.g. 5 becomes "5".
            countText.text = gameToolsEntity.count + string.Empty;
            nameText.text = gameToolsEntity.id;
        }
    }
}
