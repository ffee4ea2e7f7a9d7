/*
 * Outermost of the select-scout components: child 0 is a SelectScoutAdapterNode, which in turn
 * exposes the SelectScoutNode and its close button.
 */
namespace EducationUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class SelectScoutMainNode : GComponent
    {
        public SelectScoutAdapterNode adapterNode;
        public const string URL = "ui://i5c3g3lslptdtadjn8";

        public static SelectScoutMainNode CreateInstance()
        {
            return (SelectScoutMainNode) UIPackage.CreateObject("EducationUI", "SelectScoutMainNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.adapterNode = (SelectScoutAdapterNode) base.GetChildAt(0);
        }
    }
}
