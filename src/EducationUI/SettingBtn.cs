/*
 * A FairyGUI button that stores its first child, an image, in bg after XML construction, while
 * CreateInstance creates it from the EducationUI package.
 */
namespace EducationUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class SettingBtn : GButton
    {
        public GImage bg;
        public const string URL = "ui://i5c3g3lsl6xwtadivf";

        public static SettingBtn CreateInstance()
        {
            return (SettingBtn) UIPackage.CreateObject("EducationUI", "SettingBtn");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.bg = (GImage) base.GetChildAt(0);
        }
    }
}
