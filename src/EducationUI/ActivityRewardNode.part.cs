/*
 * awake exposes iconNode through iconLoader, and reload shows the reward's icon URL and its count
 * formatted by ObjectConvert.toMPString.
 */
using System;
using FairyGUI;

namespace EducationUI
{
    public partial class ActivityRewardNode : GComponent, IRewardNode
    {
        private void awake()
        {
            iconLoader = iconNode;
        }

        private void onGObjectDestroy()
        {
        }

        // reload

        public void reload(EducationNode mainNode, ObjectKeyCount keyCount)
        {
            this.mainNode = mainNode;
            this.keyCount = keyCount;

            iconNode.url = this.keyCount.objectConfig.Url;

            countLabel.text = ObjectConvert.toMPString(this.keyCount.Count); ;
        }
    }
}
