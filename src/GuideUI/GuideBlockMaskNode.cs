/*
 * Binds the single background graph of a blocking mask, found at child 0 of the package component.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace GuideUI
{
    public class GuideBlockMaskNode : GComponent
    {
        public GGraph bg;
        public const string URL = "ui://8zd6mgzzkp1zp";
        
        public static GuideBlockMaskNode CreateInstance()
        {
            return (GuideBlockMaskNode)UIPackage.CreateObject("GuideUI", "GuideBlockMaskNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            bg = (GGraph)GetChildAt(0);
        }
    }
}
