/*
 * Wraps a CompanyNode with a full-screen close button at child 0 and a second close button at
 * child 2. All three are bound by index after base construction, so the package layout must keep
 * this order.
 */
namespace EducationUI
{
    public partial class CompanyAdapterNode : FairyGUI.GComponent
    {
    }
    /// Generated from FairyGUI
    public partial class CompanyAdapterNode : FairyGUI.GComponent
    {
        public FairyGUI.GButton fullScreenCloseButton;
        public CompanyNode mainNode;
        public FairyGUI.GButton closeButton;
        public const string URL = "ui://i5c3g3lsr96otadjle";

        public static CompanyAdapterNode CreateInstance()
        {
            return (CompanyAdapterNode)FairyGUI.UIPackage.CreateObject("EducationUI", "CompanyAdapterNode");
        }

        public override void ConstructFromXML (FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            fullScreenCloseButton = (FairyGUI.GButton)GetChildAt(0);
            mainNode = (CompanyNode)GetChildAt(1);
            closeButton = (FairyGUI.GButton)GetChildAt(2);
        }
    }
}
