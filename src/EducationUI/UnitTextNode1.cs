/*
 * Binds an EducationUI text row after its XML is built: controllers page and hadIcon at indices 0
 * and 1, and children label1, iconNode and label2 at indices 0 to 2.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace EducationUI
{
    public class UnitTextNode1 : GComponent
    {
        public Controller page;
        public Controller hadIcon;
        public GRichTextField label1;
        public GLoader iconNode;
        public GRichTextField label2;
        public const string URL = "ui://i5c3g3lslptdtadjnn";

        public static UnitTextNode1 CreateInstance()
        {
            return (UnitTextNode1)UIPackage.CreateObject("EducationUI", "UnitTextNode1");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // The child casts throw InvalidCastException if the child order or types change in the
            // package.
            this.page = this.GetControllerAt(0);
            this.hadIcon = this.GetControllerAt(1);
            this.label1 = (GRichTextField)this.GetChildAt(0);
            this.iconNode = (GLoader)this.GetChildAt(1);
            this.label2 = (GRichTextField)this.GetChildAt(2);
        }
    }
}
