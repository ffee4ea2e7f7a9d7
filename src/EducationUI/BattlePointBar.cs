/*
 * Wraps a progress bar from the EducationUI package. Once the base class has read the XML, two
 * graphs and a text field are bound to fields by child index.
 */
namespace EducationUI
{
    public partial class BattlePointBar : FairyGUI.GProgressBar
    {
    }
    /// Generated from FairyGUI
    public partial class BattlePointBar : FairyGUI.GProgressBar
    {
        public FairyGUI.GGraph bg;
        public FairyGUI.GGraph bar1;
        public FairyGUI.GTextField titleLabel;
        public const string URL = "ui://i5c3g3lskvw0tadjmc";

        public static BattlePointBar CreateInstance()
        {
            return (BattlePointBar)FairyGUI.UIPackage.CreateObject("EducationUI", "BattlePointBar");
        }

        public override void ConstructFromXML (FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            bg = (FairyGUI.GGraph)GetChildAt(0);
            bar1 = (FairyGUI.GGraph)GetChildAt(1);
            // Child index 2 is not bound to a field; the title label is the fourth child, at index
            // 3.
            titleLabel = (FairyGUI.GTextField)GetChildAt(3);
        }
    }
}
