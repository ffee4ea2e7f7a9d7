/*
 * A FairyGUI progress bar that keeps child 0, a graph, in bg and child 2, a text field, in
 * titleLabel. Child 1 is left without a field.
 */
namespace EducationUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class TimeBar : GProgressBar
    {
        public GGraph bg;
        public GTextField titleLabel;
        public const string URL = "ui://i5c3g3lsry8dtadjh7";

        public static TimeBar CreateInstance()
        {
            return (TimeBar) UIPackage.CreateObject("EducationUI", "TimeBar");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.bg = (GGraph) base.GetChildAt(0);
            this.titleLabel = (GTextField) base.GetChildAt(2);
        }
    }
}
