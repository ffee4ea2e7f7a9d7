/*
 * A FairyGUI button that binds children 0, 1 and 2, all graphs, to bg1, bg2 and bg3. StoryNode
 * uses two of these buttons as selectBtn1 and selectBtn2.
 */
namespace EducationUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class StorySelectBtn : GButton
    {
        public GGraph bg1;
        public GGraph bg2;
        public GGraph bg3;
        public const string URL = "ui://i5c3g3lslptdtadjo9";

        public static StorySelectBtn CreateInstance()
        {
            return (StorySelectBtn) UIPackage.CreateObject("EducationUI", "StorySelectBtn");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.bg1 = (GGraph) base.GetChildAt(0);
            this.bg2 = (GGraph) base.GetChildAt(1);
            this.bg3 = (GGraph) base.GetChildAt(2);
        }
    }
}
