/*
 * Drives the guide overlay, built from five bound children: background mask, touch mask, gesture
 * hand, gesture effect and NPC dialog. Awake starts in Block status and hooks the touch mask. A
 * click posts one notification; a touch-begin captured while blocking is stopped and posts
 * another. SetBackgroundVisible resets the overlay to an empty, invisible-but-touchable state.
 * PointToTarget frames a target in both masks and places the hand. ReloadNPCDialogText and the
 * show-in and show-out methods run the dialog. PlayGesturesNode and RunMoveAnimation animate the
 * hand.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using FairyGUI;
using GameLib.NotificationCenter;
using UnityEngine;

namespace GuideUI
{
    public class GuideNodeLayer : GComponent
    {
        public string PackageName;
        public string ResourceName;
        /// <summary>
        /// While this is Block, touch-begin events on the touch mask are swallowed during the
        /// capture phase.
        /// </summary>
        public GuideNodeLayerTouchStatus TouchStatus;
        public GuideBgMaskNode bgGuideNode;
        public GuideMaskNode touchGuideNode;
        public GuideGesturesNode guideGesture;
        public GesturesEffectNode gestureEffectNode;
        public NpcDialogNode npcDialogNode;
        
        public const string URL = "ui://8zd6mgzzqu4x5";

        override public void ConstructFromResource()
        {
            base.ConstructFromResource();
            
            Awake();
        }

        public override void Dispose()
        {
            OnDestroy();
            base.Dispose();
        }

        private void Awake()
        {
            TouchStatus = GuideNodeLayerTouchStatus.Block;

            // Gives the gesture node a reference back to this layer.
            guideGesture.layerNode = this;
            
            touchGuideNode.onClick.Add(TouchMaskEvent);
            // Capture handlers run before handlers on the mask's children, so
            // TouchMaskEventCapture can stop the touch before anything inside the mask sees it.
            touchGuideNode.onTouchBegin.AddCapture(TouchMaskEventCapture);
        }

        private void OnDestroy()
        {
        }

        private void TouchMaskEvent()
        {
            LogUtils.Log("TouchMaskEvent");
            
            NotificationCenter.Default.Post("TouchGuideLayerMaskNotification", null, this);
        }

        private void TouchMaskEventCapture(EventContext context)
        {
            LogUtils.Log("TouchMaskEventCapture");
            
            // In any status other than Block, the touch passes through untouched and only
            // TouchMaskEvent may fire.
            if (TouchStatus == GuideNodeLayerTouchStatus.Block)
            {
                LogUtils.Log("TouchMaskEventCapture Block");
        
                context.StopPropagation();
            
                NotificationCenter.Default.Post("GuideStepInTouchBlockButtonNotification", null, this);
            }
        }

        public NpcDialogNode GetNpcDialogNode()
        {
            return npcDialogNode;
        }

        /// <summary>
        /// Shows the dialog, hides the text label when hasInput is true, and fills a localized
        /// string. Each key from IconDictionary that appears in the string is replaced at every
        /// occurrence.
        /// </summary>
        public void ReloadNPCDialogText(string text, string location, bool hasInput = false)
        {
            npcDialogNode.visible = true;
            npcDialogNode.npcTextNode.npcLabel.visible = !hasInput;

            string resultStr = LocalizedUtils.StringForKey(text);

            // For example, "Hi <USERNAME>" becomes "Hi Player1" when showName is "Player1". Any
            // other key is replaced by its dictionary value converted with ObjectConvert.toString.
            foreach (KeyValuePair<string, object> entry in DataHandler<GuideDataHandler>.Instance.IconDictionary)
            {
                if (resultStr.IndexOf(entry.Key) > -1)
                {
                    if (entry.Key == "<USERNAME>")
                    {
                       resultStr = resultStr.Replace(entry.Key, DataHandler<UserBaseDataHandler>.Instance.dataRoot.showName);
         
                    }
                    else
                    {
                      resultStr = resultStr.Replace(entry.Key, ObjectConvert.toString(entry.Value));
                    }
                }
            }
            
            npcDialogNode.npcTextNode.npcLabel.text = resultStr;
        }

        public void NPCDialogAnimationPrepare(string location)
        {
        }
	  
        /// <summary>
        /// type picks one of five direction animations. Any other string plays none of them, but
        /// the flags are still set and RunGuideGestureAnimation still runs.
        /// </summary>
        public void PlayGesturesNode(string type = "left",bool hadGestures = true, bool hadEffect = false)
        {
            if (type == "left")
            {
                guideGesture.PlayLeftAnimation();

            }else if (type == "right")
            {
                guideGesture.PlayRightAnimation();

            }else if (type == "top")
            {
                guideGesture.PlayTopAnimation();

            }else if (type == "down")
            {
                guideGesture.PlayDownAnimation();

            }else if (type == "leftOblique")
            {
                guideGesture.PlayLeftObliqueAnimation();
            }

            guideGesture.HadGestures = hadGestures;
            guideGesture.HadEffect = hadEffect;
            
            
            // The effect stays hidden here; RunMoveAnimation is what shows it.
            gestureEffectNode.visible = false;

            RunGuideGestureAnimation();
        }
        
        /*
        * point to target
        * @param targetObj 目标UI
        * @param areaObj 定位蒙板UI
        * @param bgAreaObj 定位蒙板背景支持的颜色和大小
        * @param hadAni 是否动画
        */
        public void PointToTarget(GObject targetObj, GObject areaObj, GObject bgAreaObj, bool hadAni)
        {
            // A null target returns before any node is moved.
            if (targetObj == null)
            {
                return;
            }
            
            // GetTargetXY reads guideGesture.gesturesType as it stands at this call, so the hand
            // position follows whichever direction was set last.
            guideGesture.xy = GetTargetXY(targetObj);

            // Offsets the effect by half the hand's size. A hand at (200,300) with size (80,60)
            // puts the effect at (160,270).
            gestureEffectNode.xy = guideGesture.xy - guideGesture.size * 0.5f;

            //背景蒙板大小
            var bgAreaX = 0F;
            var bgAreaY = 0F;

            // When x and y mark the pivot rather than the top-left corner, this shifts back to the
            // corner. A width of 100 with pivotX 0.5 gives bgAreaX = -50.
            if (areaObj.pivotAsAnchor)
            {
                bgAreaX = areaObj.width * -areaObj.pivotX;
                bgAreaY = areaObj.height * -areaObj.pivotY;
            }

            Rect areaObjBounds = Rect.zero;

            // x and y are in parent coordinates, so the parent does the transform into GRoot space
            // when there is one.
            if (areaObj.parent == null)
            {
                areaObjBounds = areaObj.TransformRect(new Rect(areaObj.x, areaObj.y, areaObj.actualWidth, areaObj.actualHeight),
                    GRoot.inst);
            }
            else
            {
                areaObjBounds = areaObj.parent.TransformRect(new Rect(areaObj.x, areaObj.y, areaObj.actualWidth, areaObj.actualHeight),
                    GRoot.inst);
            }

            // Converts from GRoot space into the touch mask's local space, where its window lives.
            areaObjBounds = GRoot.inst.TransformRect(areaObjBounds, touchGuideNode); 

            var winGraph = touchGuideNode.window;
            winGraph.size = areaObjBounds.size;
            winGraph.xy = new Vector2(areaObjBounds.position.x + bgAreaX, areaObjBounds.position.y + bgAreaY);
            
            Vector2 bgAreaObjXY = bgAreaObj.parent.TransformPoint(bgAreaObj.xy, bgGuideNode);
            
            // Without pivot anchoring, xy is the top-left corner, and adding half the size moves
            // the point to the centre.
            if (!bgAreaObj.pivotAsAnchor)
            {
                bgAreaObjXY += bgAreaObj.size * 0.5f;
            }

            // Without animation, the background window snaps straight to the area's size and
            // position.
            if (!hadAni)
            {
                var bg = bgGuideNode.window;
                bg.size = bgAreaObj.size;
                bg.xy = bgAreaObjXY;
                return;
            }
            
            //动画额外处理
            GGraph bg2 = bgGuideNode.window;
            // The touch window stays touchable while the tween runs, and the completion callback
            // turns it off again.
            touchGuideNode.window.touchable = true;

            // The tween starts from a square whose side is the layer's height, centred on the
            // layer. For a 750x1334 background, that is 1334x1334 at (375,667), shrinking over one
            // second to the area.
            bg2.size = new Vector2(bgGuideNode.size.y, bgGuideNode.size.y);
            bg2.xy = new Vector2(bgGuideNode.size.x / 2, bgGuideNode.size.y / 2);
            bg2.TweenMove(bgAreaObjXY, 1f);
            bg2.TweenResize(bgAreaObj.size, 1f).OnComplete((tweener) =>
            {
                touchGuideNode.visible = true;
                touchGuideNode.window.touchable = false;
            });
        }

        /*
        * set mask background visible
        */
        public void SetBackgroundVisible()
        {
            // Resets the overlay for a new step. The touch mask is made fully transparent yet
            // visible and touchable, so it catches touches unseen. Both windows collapse to zero
            // size, the dialog is reset and hidden, and the gesture flags and animations are
            // cleared.
            visible = true;
            touchable = true;
            
            npcDialogNode.ResetView();

            touchGuideNode.alpha = 0;
            touchGuideNode.visible = true;
            touchGuideNode.touchable = true;
            
            npcDialogNode.visible = false;

            touchGuideNode.window.size = Vector2.zero;
            touchGuideNode.window.xy = Vector2.zero;

            bgGuideNode.window.size = Vector2.zero;

            guideGesture.gesturesNode.rotation = 0;
            guideGesture.HadEffect = false;
            guideGesture.HadGestures = false;
            

            gestureEffectNode.visible = false;
            
            guideGesture.PlayStopAni();
            
            // Stops action sequences on the gesture node, such as the looping one RunMoveAnimation
            // builds, and on the background window.
            FairyGUIAction.stopAllActions(guideGesture, false);
            FairyGUIAction.stopAllActions(bgGuideNode.window, false);
        }

        /// <summary>
        /// NpcDialogNode calls onComplete at once if the dialog is already shown.
        /// </summary>
        public void PlayShowInAnimation(PlayCompleteCallback onComplete)
        {
            npcDialogNode.PlayShowInAni(onComplete);
        }

        /// <summary>
        /// NpcDialogNode calls onComplete at once if the dialog is already hidden.
        /// </summary>
        public void PlayShowOutAnimation(string location, PlayCompleteCallback onComplete )
        {
            npcDialogNode.PlayShowOutAni(onComplete);
        }

        /// <summary>
        /// Builds an offset in the target's local space for the current gesture type, corrects it
        /// for pivot anchoring, then maps it through GRoot into this layer's space. Any gesture
        /// type not listed here returns Vector2.zero.
        /// </summary>
        public Vector2 GetTargetXY(GObject targetObj)
        {
            Vector2 point = Vector2.zero;
            
            if (guideGesture.gesturesType == GesturesType.Top)
            {
                // For Top, the offset is the target's centre, (0.5w, 0.5h).
                var topX = targetObj.width * 0.5f;
                var topY = targetObj.height * 0.5f;

                if (targetObj.pivotAsAnchor)
                {
                    topX -= targetObj.pivotX * targetObj.width;
                    topY -= targetObj.pivotY * targetObj.height;
                }
            
                point = new Vector2(topX, topY);

                point = targetObj.TransformPoint(point, GRoot.inst);
                point = GRoot.inst.TransformPoint(point, this);
            }else if (guideGesture.gesturesType == GesturesType.Down)
            {
                // For Down, the offset is (-0.5w, -h).
                var topX = targetObj.width * -0.5f;
                var topY = targetObj.height * -1f;

                if (targetObj.pivotAsAnchor)
                {
                    topX -= targetObj.pivotX * targetObj.width;
                    topY -= targetObj.pivotY * targetObj.height;
                }
            
                point = new Vector2(topX, topY);

                point = targetObj.TransformPoint(point, GRoot.inst);
                point = GRoot.inst.TransformPoint(point, this);
                
            }else if (guideGesture.gesturesType == GesturesType.Right)
            {
                // For Right, the offset is (-1.5w, 0).
                var topX = targetObj.width * -1.5f;
                var topY = targetObj.height * 0;

                if (targetObj.pivotAsAnchor)
                {
                    topX -= targetObj.pivotX * targetObj.width;
                    topY -= targetObj.pivotY * targetObj.height;
                }
            
                point = new Vector2(topX, topY);

                point = targetObj.TransformPoint(point, GRoot.inst);
                point = GRoot.inst.TransformPoint(point, this);
            }else if (guideGesture.gesturesType == GesturesType.Left || guideGesture.gesturesType == GesturesType.LeftOblique)
            {
                // For Left and LeftOblique, the offset is (1.2w, 0.5h). A 100x40 target gives
                // (120,20), or (70,0) with pivot anchoring at (0.5,0.5).
                var topX = targetObj.width * 1.2f;
                var topY = targetObj.height * 0.5f;

                if (targetObj.pivotAsAnchor)
                {
                    topX -= targetObj.pivotX * targetObj.width;
                    topY -= targetObj.pivotY * targetObj.height;
                }
            
                point = new Vector2(topX, topY);

                point = targetObj.TransformPoint(point, GRoot.inst);
                point = GRoot.inst.TransformPoint(point, this);
            }

            return point;
        }

        /// <summary>
        /// Shows the effect, stops the hand's own transition and moves its controller to state 0.
        /// It then loops without end: glide to the target over 1.5 seconds, snap back and fire
        /// MoveEffectEvent.
        /// </summary>
        public void RunMoveAnimation(GObject targetObj)
        {
            var point = GetTargetXY(targetObj);
            // Captured once, so every pass of the loop restarts from where the hand stood when
            // this was called.
            var originXY = guideGesture.xy;
            
            gestureEffectNode.visible = true;
            guideGesture.HadEffect = false;
            guideGesture.gesturesNode.ani.Stop();
            guideGesture.gesturesNode.aniStatus.selectedIndex = 0;
            guideGesture.MoveEffectEvent();
            
            var sequence = FairyGUIAction.createSequence(guideGesture, true);
            sequence.Append(GObjectConvert.moveTo(guideGesture, point, 1.5f));
            sequence.AppendCallback(() =>
            {
                guideGesture.xy = originXY;
                guideGesture.MoveEffectEvent();
            });
            // A loop count of -1 gives the sequence no end count.
            sequence.SetLoops(-1);
        }

        public void RunGuideGestureAnimation()
        {
            guideGesture.PlayAnimation();
        }
        
        public static GuideNodeLayer CreateInstance()
        {
            return (GuideNodeLayer)UIPackage.CreateObject("GuideUI", "GuideNodeLayer");
        }

        /// <summary>
        /// Binds children by index: 0 background mask, 1 touch mask, 2 gesture hand, 3 effect, 4
        /// dialog. Reordering them in the package breaks these casts.
        /// </summary>
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            bgGuideNode = (GuideBgMaskNode)GetChildAt(0);
            touchGuideNode = (GuideMaskNode)GetChildAt(1);
            guideGesture = (GuideGesturesNode)GetChildAt(2);
            gestureEffectNode = (GesturesEffectNode)GetChildAt(3);
            npcDialogNode = (NpcDialogNode)GetChildAt(4);
        }
    }
}
