using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using DG.Tweening;

namespace GuideUI
{
    public enum GesturesType
    {
        Left = 0,
        Right,
        Top,
        Down,
        LeftOblique,
        TopLocation,
    }
    
    public class GuideGesturesNode : GComponent
    {
        public GesturesType gesturesType;
        public GuideNodeLayer layerNode;
        
        private bool _hadGestures = false;
        private bool _hadEffect = false;

        public bool HadGestures
        {
            get
            {
                return _hadGestures;
            }
            
            set
            {
                _hadGestures = value;
                
                gesturesNode.visible = _hadGestures;
            }
        }
        
        public bool HadEffect
        {
            get
            {
                return _hadEffect;
            }
            
            set
            {
                _hadEffect = value;
                
                effectNode.visible = _hadEffect;
            }
        }
        
        public Controller aniControl;
        public Controller effectControl;
        public GesturesMainNode gesturesNode;
        public GesturesEffectNode effectNode;
        
        public const string URL = "ui://8zd6mgzzqu4x0";
        
        public static GuideGesturesNode CreateInstance()
        {
            return (GuideGesturesNode)UIPackage.CreateObject("GuideUI", "GuideGesturesNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            aniControl = GetControllerAt(0);
            effectControl = GetControllerAt(1);
            gesturesNode = (GesturesMainNode)GetChildAt(0);
            effectNode = (GesturesEffectNode)GetChildAt(1);
        }
        
        public void PlayLeftAnimation()
        {
            this.gesturesType = GesturesType.Left;
            this.aniControl.selectedIndex = 0;
            this.effectControl.selectedIndex = 0;
        }
        
        public void PlayLeftObliqueAnimation()
        {
            this.gesturesType = GesturesType.LeftOblique;
            this.aniControl.selectedIndex = 1;
        }

        public void PlayRightAnimation()
        {
            this.gesturesType = GesturesType.Right;
            this.aniControl.selectedIndex = 3;
        }

        public void PlayTopAnimation()
        {
            this.gesturesType = GesturesType.Top;
            this.aniControl.selectedIndex = 2;
        }

        public void PlayDownAnimation()
        {
            this.gesturesType = GesturesType.Down;
            this.aniControl.selectedIndex = 4;
        }

        public void PlayStopAni()
        {
            this.gesturesNode.ani.Stop();
            this.effectNode.ani.Stop();
        }

        public void PlayAnimation()
        {
            if (this.gesturesNode.aniStatus.selectedIndex == 0)
            {
                this.gesturesNode.aniStatus.selectedIndex = 1;
            }else if(this.gesturesNode.aniStatus.selectedIndex == 1)
            {
                this.gesturesNode.aniStatus.selectedIndex = 0;
            }

            if (this.effectNode.aniStatus.selectedIndex == 0)
            {
                this.gesturesNode.visible = true;
                this.effectNode.visible = false;
                EffectEvent();
            }
        }

        /*
        * 加载指引效果完成回调
        */
        public void EffectEvent()
        {
            this.HadEffect = true;
            layerNode.gestureEffectNode.aniStatus.selectedIndex = 1;
        }
        
        /*
        * 加载MOVE指引效果完成回调
        */
        public void MoveEffectEvent()
        {
            this.HadEffect = true;
            this.gesturesNode.visible = false;
            this.effectNode.visible = true;
        }
    }
}
