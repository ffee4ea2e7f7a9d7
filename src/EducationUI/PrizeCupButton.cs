/*
 * A FairyGUI button that keeps its first child in the bg field once ConstructFromXML has run,
 * while CreateInstance builds it from the EducationUI package.
 */
namespace EducationUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class PrizeCupButton : GButton
    {
        public GImage bg;
        public const string URL = "ui://i5c3g3lsr96otadjlh";

        public static PrizeCupButton CreateInstance()
        {
            return (PrizeCupButton) UIPackage.CreateObject("EducationUI", "PrizeCupButton");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.bg = (GImage) base.GetChildAt(0);
        }
    }
}
