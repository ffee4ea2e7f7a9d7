/*
 * Button from the CommonUI package that, after base XML construction, keeps its first controller
 * as status and its first child image as bg, so callers can switch states and reach the graphic.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace CommonUI 
{
    public class AlertConfirmButton : GButton
    {
        public Controller status;
        public GImage bg;
        public const string URL = "ui://qplaitbvpfu211";

        public static AlertConfirmButton CreateInstance()
        {
            return (AlertConfirmButton)UIPackage.CreateObject("CommonUI", "AlertConfirmButton");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            this.status = this.GetControllerAt(0);
            this.bg = (GImage)this.GetChildAt(0);
        }
    }
}
