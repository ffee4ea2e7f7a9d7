/*
 * Holds one PrizeAdapterNode as child 0 of a FairyGUI component, so the nesting runs
 * PrizeMainNode, then PrizeAdapterNode, then the PrizeNode in its mainNode field.
 */
namespace EducationUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class PrizeMainNode : GComponent
    {
        public PrizeAdapterNode adapterNode;
        public const string URL = "ui://i5c3g3lsr96otadjlc";

        public static PrizeMainNode CreateInstance()
        {
            return (PrizeMainNode) UIPackage.CreateObject("EducationUI", "PrizeMainNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.adapterNode = (PrizeAdapterNode) base.GetChildAt(0);
        }
    }
}
