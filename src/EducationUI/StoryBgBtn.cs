/*
 * A FairyGUI button that binds three graph children to fields in the order bg2, bg1, bg for
 * children 0, 1 and 2, so the numbers in the names do not match the indices.
 */
namespace EducationUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class StoryBgBtn : GButton
    {
        public GGraph bg2;
        public GGraph bg1;
        public GGraph bg;
        public const string URL = "ui://i5c3g3lslptdtadjoa";

        public static StoryBgBtn CreateInstance()
        {
            return (StoryBgBtn) UIPackage.CreateObject("EducationUI", "StoryBgBtn");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.bg2 = (GGraph) base.GetChildAt(0);
            this.bg1 = (GGraph) base.GetChildAt(1);
            this.bg = (GGraph) base.GetChildAt(2);
        }
    }
}
