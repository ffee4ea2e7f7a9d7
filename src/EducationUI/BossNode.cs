/*
 * A button from the EducationUI package whose first child, an image, is bound to bossBtn after
 * base construction; CreateInstance casts the package object to this type.
 */
namespace EducationUI
{
    public partial class BossNode : FairyGUI.GButton
    {
    }
    /// Generated from FairyGUI
    public partial class BossNode : FairyGUI.GButton
    {
        public FairyGUI.GImage bossBtn;
        public const string URL = "ui://i5c3g3lsfg78tadjhu";

        public static BossNode CreateInstance()
        {
            return (BossNode)FairyGUI.UIPackage.CreateObject("EducationUI", "BossNode");
        }

        public override void ConstructFromXML (FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            bossBtn = (FairyGUI.GImage)GetChildAt(0);
        }
    }
}
