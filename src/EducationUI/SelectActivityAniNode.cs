/*
 * Binds five controllers and twelve children of a FairyGUI component to fields after base XML
 * construction. Two children are custom types, the ActivityMatchNode matchNode and the TimeBarNode
 * timeBar, so their casts hold only if the package created those classes. The other children are
 * images, loaders, graphs, text fields and a list.
 */
namespace EducationUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class SelectActivityAniNode : GComponent
    {
        public Controller page;
        public Controller specialPage;
        public Controller matchPage;
        public Controller propertyPage;
        public Controller typePage;
        public GImage lockBg;
        public GLoader bg;
        public GGraph rewardBg;
        public GList rewardList;
        public ActivityMatchNode matchNode;
        public TimeBarNode timeBar;
        public GGraph finishBg;
        public GTextField finishLabel;
        public GTextField storyLabel;
        public GImage matchIcon;
        public GImage zhenIcon;
        public GLoader propertyIcon;
        public const string URL = "ui://i5c3g3lsfg78tadji5";

        public static SelectActivityAniNode CreateInstance()
        {
            return (SelectActivityAniNode) UIPackage.CreateObject("EducationUI", "SelectActivityAniNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Controllers are read before children, but the two index spaces are independent, so
            // the order of these two blocks does not matter.
            this.page = base.GetControllerAt(0);
            this.specialPage = base.GetControllerAt(1);
            this.matchPage = base.GetControllerAt(2);
            this.propertyPage = base.GetControllerAt(3);
            this.typePage = base.GetControllerAt(4);
            // Children 0 to 11 are bound with no gaps, so adding or moving any child in the layout
            // shifts every later index and breaks the casts after it.
            this.lockBg = (GImage) base.GetChildAt(0);
            this.bg = (GLoader) base.GetChildAt(1);
            this.rewardBg = (GGraph) base.GetChildAt(2);
            this.rewardList = (GList) base.GetChildAt(3);
            this.matchNode = (ActivityMatchNode) base.GetChildAt(4);
            this.timeBar = (TimeBarNode) base.GetChildAt(5);
            this.finishBg = (GGraph) base.GetChildAt(6);
            this.finishLabel = (GTextField) base.GetChildAt(7);
            this.storyLabel = (GTextField) base.GetChildAt(8);
            this.matchIcon = (GImage) base.GetChildAt(9);
            this.zhenIcon = (GImage) base.GetChildAt(10);
            this.propertyIcon = (GLoader) base.GetChildAt(11);
        }
    }
}
