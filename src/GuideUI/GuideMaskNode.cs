/*
 * Exposes the window graph at child 4. GuideNodeLayer sizes it to the target's bounds and listens
 * for touches on this component.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace GuideUI
{
    public class GuideMaskNode : GComponent
    {
        public GGraph window;
        public const string URL = "ui://8zd6mgzzqu4x1";
        
        public static GuideMaskNode CreateInstance()
        {
            return (GuideMaskNode)UIPackage.CreateObject("GuideUI", "GuideMaskNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            window = (GGraph)GetChildAt(4);
        }
    }
}
