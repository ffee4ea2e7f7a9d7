/*
 * Binds a FairyGUI reward cell, an icon loader and a count label, to its package resource and
 * implements IRewardNode. ConstructFromXML assigns children by index. ConstructFromResource runs
 * awake, which copies iconNode into iconLoader, and Dispose runs onGObjectDestroy first. mainData
 * reads through mainNode, which only reload sets.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
    public partial class ActivityRewardNode : GComponent, IRewardNode
    {
        public Controller page;
        public GLoader iconNode;
        public GTextField countLabel;
        public const string URL = "ui://i5c3g3lsvh3ctadjlw";

        public EducationNode mainNode { get; private set; }
        public EducationData mainData => mainNode.mainData;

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

        public static ActivityRewardNode CreateInstance()
        {
            return (ActivityRewardNode)UIPackage.CreateObject("EducationUI", "ActivityRewardNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            page = GetControllerAt(0);
            iconNode = (GLoader)GetChildAt(0);
            countLabel = (GTextField)GetChildAt(1);
        }
    }
}
