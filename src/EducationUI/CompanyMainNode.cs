/*
 * Outer company layer that binds only its first child, as a CompanyAdapterNode. This gives the
 * chain main node, adapter node, then CompanyNode through adapterNode.mainNode.
 */
namespace EducationUI
{
    public partial class CompanyMainNode : FairyGUI.GComponent
    {
    }
    /// Generated from FairyGUI
    public partial class CompanyMainNode : FairyGUI.GComponent
    {
        public CompanyAdapterNode adapterNode;
        public const string URL = "ui://i5c3g3lsr96otadjlf";

        public static CompanyMainNode CreateInstance()
        {
            return (CompanyMainNode)FairyGUI.UIPackage.CreateObject("EducationUI", "CompanyMainNode");
        }

        public override void ConstructFromXML (FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            adapterNode = (CompanyAdapterNode)GetChildAt(0);
        }
    }
}
