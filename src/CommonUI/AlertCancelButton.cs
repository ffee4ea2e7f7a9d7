/*
 * Button component from the CommonUI package whose only bound part is its first child, a GImage
 * stored in background once base XML construction has finished.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace CommonUI 
{
    public class AlertCancelButton : GButton
    {
        public GImage background;
        public const string URL = "ui://qplaitbvm3bp1c";

        public static AlertCancelButton CreateInstance()
        {
            return (AlertCancelButton)UIPackage.CreateObject("CommonUI", "AlertCancelButton");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            this.background = (GImage)this.GetChildAt(0);
        }
    }
}
