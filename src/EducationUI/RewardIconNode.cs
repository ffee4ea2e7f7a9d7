/*
 * Shows one reward cell: an icon, a count and a localized title, all taken from an ObjectKeyCount.
 * It exposes keyCount and iconLoader through IRewardNode.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace EducationUI
{
    public class RewardIconNode : GComponent, IRewardNode
    {
        public GGraph bg;
        public GLoader iconNode;
        public GTextField countLabel;
        public GTextField titleLabel;
        public const string URL = "ui://i5c3g3lsn78wtadjj2";
        public EducationNode mainNode { get; private set; }
        public EducationData mainData { get { return mainNode.mainData; } }

        public ObjectKeyCount keyCount { get; set; }

        public GLoader iconLoader { get; set; }
        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            awake();
        }
        public override void Dispose()
        {
            onGObjectDestroy();
            base.Dispose();
        }
        private void awake()
        {
            // iconLoader points at iconNode, which ConstructFromXML has already bound by this
            // point.
            iconLoader = iconNode;
        }
        private void onGObjectDestroy()
        {
        }
        public void reload(EducationNode mainNode, ObjectKeyCount keyCount)
        {
            this.mainNode = mainNode;
            this.keyCount = keyCount;
            // reload reads keyCount.objectConfig directly, so keyCount must not be null.
            iconNode.url = this.keyCount.objectConfig.Url;
            countLabel.text = this.keyCount.Count.toMPString(999);
            titleLabel.text = LocalizedUtils.Format(this.keyCount.objectConfig.Title);
        }
        public static RewardIconNode CreateInstance()
        {
            return (RewardIconNode)UIPackage.CreateObject("EducationUI", "RewardIconNode");
        }
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            bg = (GGraph)GetChildAt(0);
            iconNode = (GLoader)GetChildAt(1);
            countLabel = (GTextField)GetChildAt(2);
            titleLabel = (GTextField)GetChildAt(3);
        }
    }
}
