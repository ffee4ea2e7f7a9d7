/*
 * Binds the first controller, the first transition and the first child image of an effect
 * component, so callers can drive its animation states.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace GuideUI
{
    public class GesturesEffectNode : GComponent
    {
        public Controller aniStatus;
        public GImage iconNode;
        public Transition ani;
        
        public const string URL = "ui://8zd6mgzzc30cs";
        
        public static GesturesEffectNode CreateInstance()
        {
            return (GesturesEffectNode)UIPackage.CreateObject("GuideUI", "GesturesEffectNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            // Each binding depends on position in the package layout, so reordering the editor's
            // controllers or children breaks these casts.
            aniStatus = GetControllerAt(0);
            iconNode = (GImage)GetChildAt(0);
            ani = GetTransitionAt(0);
        }
    }
}
