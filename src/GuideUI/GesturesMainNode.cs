/*
 * Binds a gesture component's parts by index: its first controller and transition, an effect node
 * at child 1 and an icon image at child 2. Child 0 is not bound.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace GuideUI
{
    public class GesturesMainNode : GComponent
    {
        public Controller aniStatus;
        public GesturesEffectNode effectNode;
        public GImage gestureIcon;
        public Transition ani;
        
        public const string URL = "ui://8zd6mgzzqu4x4";

        public static GesturesMainNode CreateInstance()
        {
            return (GesturesMainNode)UIPackage.CreateObject("GuideUI", "GesturesMainNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            aniStatus = GetControllerAt(0);
            // The cast requires GesturesEffectNode to be registered for this child's package item,
            // as GuideUIBinder does.
            effectNode = (GesturesEffectNode)GetChildAt(1);
            gestureIcon = (GImage)GetChildAt(2);
            ani = GetTransitionAt(0);
        }
    }
}
