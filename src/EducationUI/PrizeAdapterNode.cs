/*
 * Binds a FairyGUI component from the EducationUI package to typed fields. CreateInstance builds
 * it through UIPackage, and ConstructFromXML then stores children 0 to 2 in the three public
 * fields by index.
 */
namespace EducationUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class PrizeAdapterNode : GComponent
    {
        public GButton fullScreenCloseButton;
        public PrizeNode mainNode;
        public GButton closeButton;
        public const string URL = "ui://i5c3g3lsr96otadjla";

        public static PrizeAdapterNode CreateInstance()
        {
            // Needs the EducationUI package to be loaded, and the cast throws if the created
            // object is not a PrizeAdapterNode.
            return (PrizeAdapterNode) UIPackage.CreateObject("EducationUI", "PrizeAdapterNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            // Base construction must run first, because it creates the children that the index
            // lookups below read.
            base.ConstructFromXML(xml);
            this.fullScreenCloseButton = (GButton) base.GetChildAt(0);
            this.mainNode = (PrizeNode) base.GetChildAt(1);
            this.closeButton = (GButton) base.GetChildAt(2);
        }
    }
}
