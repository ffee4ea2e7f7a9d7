/*
 * Binds a background graph at child 0 and a window graph at child 1 of a circular mask component,
 * for code that sizes the window.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace GuideUI
{
    public class GuideCircleMaskNode : GComponent
    {
        public GGraph bg;
        public GGraph window;
        public const string URL = "ui://8zd6mgzze8olo";
        
        public static GuideCircleMaskNode CreateInstance()
        {
            return (GuideCircleMaskNode)UIPackage.CreateObject("GuideUI", "GuideCircleMaskNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            bg = (GGraph)GetChildAt(0);
            window = (GGraph)GetChildAt(1);
        }
    }
}
