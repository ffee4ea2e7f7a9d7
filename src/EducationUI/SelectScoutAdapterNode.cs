/*
 * Binds a SelectScoutNode and a close button, children 0 and 1 of a FairyGUI component, to fields
 * after the base class has built its children from XML.
 */
namespace EducationUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class SelectScoutAdapterNode : GComponent
    {
        public SelectScoutNode mainNode;
        public GButton closeButton;
        public const string URL = "ui://i5c3g3lslptdtadjn6";

        public static SelectScoutAdapterNode CreateInstance()
        {
            return (SelectScoutAdapterNode) UIPackage.CreateObject("EducationUI", "SelectScoutAdapterNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.mainNode = (SelectScoutNode) base.GetChildAt(0);
            this.closeButton = (GButton) base.GetChildAt(1);
        }
    }
}
