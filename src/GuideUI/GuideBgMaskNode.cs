/*
 * Binds a background graph at child 0 and a window graph at child 1. GuideNodeLayer resizes and
 * tweens this window to frame the area a guide step points at.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace GuideUI
{
    public class GuideBgMaskNode : GComponent
    {
        public GGraph bg;
        public GGraph window;
        public const string URL = "ui://8zd6mgzzkp1zq";
        
        public static GuideBgMaskNode CreateInstance()
        {
            return (GuideBgMaskNode)UIPackage.CreateObject("GuideUI", "GuideBgMaskNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            bg = (GGraph)GetChildAt(0);
            window = (GGraph)GetChildAt(1);
        }
    }
}
