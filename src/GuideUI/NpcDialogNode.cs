/*
 * Wraps the dialog's show-in and show-out transitions with a flag, so each plays only when the
 * visible state actually changes. In every other case the callback runs at once. Awake starts the
 * controller at state 1 and makes both transitions invalidate batching every frame. ResetView
 * stops both transitions and clears the flag, so the next show-in always plays.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace GuideUI
{
    public class NpcDialogNode : GComponent
    {
        /// <summary>
        /// Set to true as soon as show-in starts, not when it finishes, so a show-out called
        /// mid-animation plays.
        /// </summary>
        private bool _isShowIn;
        
        public Controller aniStatus;
        public NPCTextNode npcTextNode;
        public GGraph npcSaNode;
        public Transition showInAni;
        public Transition showOutAni;
        public const string URL = "ui://8zd6mgzzjzdjw";
        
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
            // State 1 is the same state ResetView returns to, so a fresh node matches a reset one.
            aniStatus.selectedIndex = 1;

            // This makes FairyGUI rebuild draw batching each frame while the transitions move
            // children.
            showInAni.invalidateBatchingEveryFrame = true;
            showOutAni.invalidateBatchingEveryFrame = true;
        }

        public void ResetView()
        {
            showInAni.Stop();
            showOutAni.Stop();
            
            aniStatus.selectedIndex = 1;
            _isShowIn = false;
        }
        
        public void PlayShowInAni( PlayCompleteCallback onComplete)
        {
            // When the dialog is already shown, onComplete runs at once and the animation is
            // skipped, so callers can chain on it either way.
            if (_isShowIn)
            {
                onComplete();
                return;
            }
            
            _isShowIn = true;
            showInAni.Play(onComplete);
        }

        public void PlayShowOutAni(PlayCompleteCallback onComplete)
        {
            // Likewise, a dialog that is already hidden completes immediately.
            if (!_isShowIn)
            {
                onComplete();
                return;
            }
            
            _isShowIn = false;
            showOutAni.Play(onComplete);
        }
                
        private void OnDestroy()
        {
        }
        
        public static NpcDialogNode CreateInstance()
        {
            return (NpcDialogNode)UIPackage.CreateObject("GuideUI", "NpcDialogNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            aniStatus = GetControllerAt(0);
            npcTextNode = (NPCTextNode)GetChildAt(0);
            npcSaNode = (GGraph)GetChildAt(1);
            showInAni = GetTransitionAt(0);
            showOutAni = GetTransitionAt(1);
        }
    }
}
