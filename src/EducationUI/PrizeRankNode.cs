/*
 * Binds four children and the first transition of a FairyGUI component to fields once base XML
 * construction is done, including the GList named list.
 */
namespace EducationUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class PrizeRankNode : GComponent
    {
        public GGraph bg;
        public GTextField titleLabel;
        public GGraph listBg;
        public GList list;
        public Transition showAni;
        public const string URL = "ui://i5c3g3lsn78wtadjjv";

        public static PrizeRankNode CreateInstance()
        {
            return (PrizeRankNode) UIPackage.CreateObject("EducationUI", "PrizeRankNode");
        }

        /// <summary>
        /// showAni is transition 0, and because transitions are indexed apart from children, the
        /// child order above does not affect it.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.bg = (GGraph) base.GetChildAt(0);
            this.titleLabel = (GTextField) base.GetChildAt(1);
            this.listBg = (GGraph) base.GetChildAt(2);
            this.list = (GList) base.GetChildAt(3);
            this.showAni = base.GetTransitionAt(0);
        }
    }
}
