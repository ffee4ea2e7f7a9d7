/*
 * Binds an EducationUI component to typed fields once its XML is built: two controllers, a nested
 * UnitTextNode1 as first child, and seven transitions read by index.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace EducationUI
{
    public class UnitTextNode : GComponent
    {
        public Controller page;
        public Controller hadIcon;
        public UnitTextNode1 textNode;
        public Transition damageAni;
        public Transition shineAni;
        public Transition textAni;
        public Transition textAni1;
        public Transition textAni3;
        public Transition textAni2;
        public Transition initAni;
        public const string URL = "ui://i5c3g3lslptdtadjnm";

        public static UnitTextNode CreateInstance()
        {
            return (UnitTextNode)UIPackage.CreateObject("EducationUI", "UnitTextNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Fields mirror the component's controller, child and transition order; transitions
            // are not in numeric name order, as index 4 is textAni3 and index 5 is textAni2, so
            // reordering in the editor swaps which animation each field plays.
            this.page = this.GetControllerAt(0);
            this.hadIcon = this.GetControllerAt(1);
            this.textNode = (UnitTextNode1)this.GetChildAt(0);
            this.damageAni = this.GetTransitionAt(0);
            this.shineAni = this.GetTransitionAt(1);
            this.textAni = this.GetTransitionAt(2);
            this.textAni1 = this.GetTransitionAt(3);
            this.textAni3 = this.GetTransitionAt(4);
            this.textAni2 = this.GetTransitionAt(5);
            this.initAni = this.GetTransitionAt(6);
        }
    }
}
