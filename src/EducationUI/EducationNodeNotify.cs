/*
 * Exposes the default notification center; on stop, it removes every registration this node holds
 * there.
 */
using FairyGUI;
using GameLib.NotificationCenter;
using UnityEngine;
using NotificationType = GameLib.NotificationCenter.NotificationType;

namespace EducationUI
{
    public partial class EducationNode
    {
        public NotificationCenter noticeCenter => NotificationCenter.Default;

        private void startNotification()
        {
            
        }
        
        private void stopNotification()
        {
            noticeCenter.RemoveRegister(this);
        }
    }
}
