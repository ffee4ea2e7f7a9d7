/*
 * A button component that exposes the window graph at child 4, so code can size or reposition that
 * window.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace GuideUI
{
    public class GuideTouchNode : GButton
    {
        public GGraph window;
        public const string URL = "ui://8zd6mgzzqu4x6";
        
        public static GuideTouchNode CreateInstance()
        {
            return (GuideTouchNode)UIPackage.CreateObject("GuideUI", "GuideTouchNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            window = (GGraph)GetChildAt(4);
        }
    }
}
