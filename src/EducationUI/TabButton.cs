/*
 * A FairyGUI button that binds three of its controllers and four of its children to fields after
 * base XML construction, skipping one index in each set.
 */
namespace EducationUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class TabButton : GButton
    {
        public Controller page;
        public Controller tabPage;
        public Controller hasNew;
        public GImage bg;
        public GLoader iconNode;
        public GImage redPointIcon;
        public GTextField newLabel;
        public const string URL = "ui://i5c3g3lsn78wtadjip";

        public static TabButton CreateInstance()
        {
            return (TabButton) UIPackage.CreateObject("EducationUI", "TabButton");
        }

        /// <summary>
        /// Controller 2 and child 2 are skipped, because hasNew is controller 3 and redPointIcon is
        /// child 3, so the skipped controller and child have no field here.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.page = base.GetControllerAt(0);
            this.tabPage = base.GetControllerAt(1);
            this.hasNew = base.GetControllerAt(3);
            this.bg = (GImage) base.GetChildAt(0);
            this.iconNode = (GLoader) base.GetChildAt(1);
            this.redPointIcon = (GImage) base.GetChildAt(3);
            this.newLabel = (GTextField) base.GetChildAt(4);
        }
    }
}
