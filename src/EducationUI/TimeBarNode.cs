/*
 * A FairyGUI progress bar that binds children 0, 2 and 3 to bg, icon and titleLabel, while child 1
 * gets no field. SelectActivityAniNode holds one of these as its timeBar child.
 */
namespace EducationUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class TimeBarNode : GProgressBar
    {
        public GImage bg;
        public GImage icon;
        public GTextField titleLabel;
        public const string URL = "ui://i5c3g3lsr96otadjkl";

        public static TimeBarNode CreateInstance()
        {
            return (TimeBarNode) UIPackage.CreateObject("EducationUI", "TimeBarNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.bg = (GImage) base.GetChildAt(0);
            this.icon = (GImage) base.GetChildAt(2);
            this.titleLabel = (GTextField) base.GetChildAt(3);
        }
    }
}
