/*
 * Holds a component with a page controller and three background graphs. After the base class
 * builds from XML, the graphs are bound in order from children 0 to 2.
 */
namespace EducationUI
{
    public partial class BottomBgNode : FairyGUI.GComponent
    {
    }
    /// Generated from FairyGUI
    public partial class BottomBgNode : FairyGUI.GComponent
    {
        public FairyGUI.Controller page;
        public FairyGUI.GGraph bg1;
        public FairyGUI.GGraph bg2;
        public FairyGUI.GGraph bg3;
        public const string URL = "ui://i5c3g3lslptdtadjn5";

        public static BottomBgNode CreateInstance()
        {
            return (BottomBgNode)FairyGUI.UIPackage.CreateObject("EducationUI", "BottomBgNode");
        }

        public override void ConstructFromXML (FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            // The controller is also taken by position, so the component's first controller is the
            // one exposed as page.
            page = base.GetControllerAt(0);
            bg1 = (FairyGUI.GGraph)GetChildAt(0);
            bg2 = (FairyGUI.GGraph)GetChildAt(1);
            bg3 = (FairyGUI.GGraph)GetChildAt(2);
        }
    }
}
