/*
 * A FairyGUI button that keeps its first child, a graph, in titleBg after XML construction, and
 * the field stays null until ConstructFromXML has run.
 */
namespace EducationUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class PrizeCupNoticeBtn : GButton
    {
        public GGraph titleBg;
        public const string URL = "ui://i5c3g3lsvh3ctadjlt";

        public static PrizeCupNoticeBtn CreateInstance()
        {
            return (PrizeCupNoticeBtn) UIPackage.CreateObject("EducationUI", "PrizeCupNoticeBtn");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.titleBg = (GGraph) base.GetChildAt(0);
        }
    }
}
