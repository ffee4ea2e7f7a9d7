/*
 * Exposes five children of a FairyGUI component as typed fields assigned by index in
 * ConstructFromXML: an image, three text fields and a button.
 */
namespace EducationUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class PrizePresentNode : GComponent
    {
        public GImage bg;
        public GTextField titleLabel;
        public GTextField nameLabel;
        public GButton skipBtn;
        public GTextField rankLabel;
        public const string URL = "ui://i5c3g3lsn78wtadjjt";

        public static PrizePresentNode CreateInstance()
        {
            return (PrizePresentNode) UIPackage.CreateObject("EducationUI", "PrizePresentNode");
        }

        /// <summary>
        /// Binding runs only after base.ConstructFromXML has created the children, and skipBtn at
        /// index 3 sits between the name and rank labels in display order.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.bg = (GImage) base.GetChildAt(0);
            this.titleLabel = (GTextField) base.GetChildAt(1);
            this.nameLabel = (GTextField) base.GetChildAt(2);
            this.skipBtn = (GButton) base.GetChildAt(3);
            this.rankLabel = (GTextField) base.GetChildAt(4);
        }
    }
}
