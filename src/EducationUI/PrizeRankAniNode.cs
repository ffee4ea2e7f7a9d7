/*
 * Binds two controllers and five of a FairyGUI component's children to fields after base XML
 * construction, leaving one child in the middle without a field.
 */
namespace EducationUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class PrizeRankAniNode : GComponent
    {
        public Controller page;
        public Controller rankPage;
        public GImage selfBg;
        public GImage otherBg;
        public GTextField rankLabel;
        public GTextField nameLabel;
        public GTextField scoreLabel;
        public const string URL = "ui://i5c3g3lsrxfytadjm3";

        public static PrizeRankAniNode CreateInstance()
        {
            return (PrizeRankAniNode) UIPackage.CreateObject("EducationUI", "PrizeRankAniNode");
        }

        /// <summary>
        /// Index 3 is skipped, so the child between rankLabel and nameLabel can only be reached
        /// through a lookup such as GetChildAt(3), and nameLabel and scoreLabel are children 4 and
        /// 5.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.page = base.GetControllerAt(0);
            this.rankPage = base.GetControllerAt(1);
            this.selfBg = (GImage) base.GetChildAt(0);
            this.otherBg = (GImage) base.GetChildAt(1);
            this.rankLabel = (GTextField) base.GetChildAt(2);
            this.nameLabel = (GTextField) base.GetChildAt(4);
            this.scoreLabel = (GTextField) base.GetChildAt(5);
        }
    }
}
