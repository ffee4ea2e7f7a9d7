/*
 * Exposes four graph children of a FairyGUI component as fields, filled by index in
 * ConstructFromXML after the base class builds the display list from XML.
 */
namespace EducationUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class PrizeBattleBgNode : GComponent
    {
        public GGraph bg1;
        public GGraph bg2;
        public GGraph bg3;
        public GGraph shadow;
        public const string URL = "ui://i5c3g3lskvw0tadjmb";

        public static PrizeBattleBgNode CreateInstance()
        {
            return (PrizeBattleBgNode) UIPackage.CreateObject("EducationUI", "PrizeBattleBgNode");
        }

        /// <summary>
        /// Children 0 to 3 must all be GGraph objects in this order, and any other type at an index
        /// makes its cast throw InvalidCastException.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.bg1 = (GGraph) base.GetChildAt(0);
            this.bg2 = (GGraph) base.GetChildAt(1);
            this.bg3 = (GGraph) base.GetChildAt(2);
            this.shadow = (GGraph) base.GetChildAt(3);
        }
    }
}
