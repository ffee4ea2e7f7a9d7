/*
 * A FairyGUI button that binds three children, a graph, a text field and the selectIcon image, to
 * fields by index. CreateInstance makes one from the EducationUI package.
 */
namespace EducationUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class SelectScoutCellNode : GButton
    {
        public GGraph bg;
        public GTextField titleLabel;
        public GImage selectIcon;
        public const string URL = "ui://i5c3g3lslptdtadjn7";

        public static SelectScoutCellNode CreateInstance()
        {
            return (SelectScoutCellNode) UIPackage.CreateObject("EducationUI", "SelectScoutCellNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.bg = (GGraph) base.GetChildAt(0);
            this.titleLabel = (GTextField) base.GetChildAt(1);
            this.selectIcon = (GImage) base.GetChildAt(2);
        }
    }
}
