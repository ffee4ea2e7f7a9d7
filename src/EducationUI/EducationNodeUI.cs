/*
 * Refreshes the top bar through dirty flags. Keys 1 (user), 2 (gold), 3 (gem) and 5 (popularity)
 * are registered with their refresh actions. The public update*UI methods only set a trigger, and
 * lateUpdateUI runs the action of every triggered object once per frame, so many changes in one
 * frame lead to one redraw. Key 4 is never registered, so updateEnergyUI finds no entry.
 */
using DG.Tweening;
using FairyGUI;
using Spine.Unity;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EducationUI
{
    public partial class EducationNode
    {
        private Dictionary<int, EducationUITriggerObject> _uiObjs;

        /// <summary>
        /// Reached through worldNode's touch node; it is valid only after the binder has filled
        /// worldNode.
        /// </summary>
        public SceneNode sceneNode => worldNode.touchNode.sceneNode;

        private void startUI()
        {
            Global.Instance.UpdateLoadingNodeView();
            
            _uiObjs = new Dictionary<int, EducationUITriggerObject>();
            
            addUIObject(1, laterUpdateUserUI);
            addUIObject(2, lateUpdateGoldUI);
            addUIObject(3, lateUpdateGemUI);
            addUIObject(5, lateUpdatePopularityUI);

            // Every key is flagged at startup so the first lateUpdate fills in all the bars.
            foreach (var v in _uiObjs)
            {
                addUpdateUI(v.Key);
            }
            
            topNode.reload(this);
            worldNode.reload(this);
            cupNode.reload(this);
            bottomNode.reload(this);
            selectActivityNode.reload(this);
            calenderNode.reload(this);
            idolNode.reload(this);
            scoutNode.reload(this);
            // Selects mainScene after all children are reloaded with this node.
            page.selectedPage = "mainScene";
        }
        
        private void stopUI()
        {

        }
        
        private void lateUpdateUI(float dt)
        {
            foreach (var obj in _uiObjs)
            {
                if (obj.Value.trigger)
                {
                    obj.Value.triggerAction();
                }
            }
        }
        
        /// <summary>
        /// A repeated key appends the action to the existing entry's delegate instead of replacing
        /// it.
        /// </summary>
        private void addUIObject(int key, Action action)
        {
            EducationUITriggerObject o = null;
            if (!_uiObjs.TryGetValue(key, out o))
            {
                o = new EducationUITriggerObject();
                o.key = key;
                _uiObjs[key] = o;
            }

            o.action += action;
        }

        private void addUpdateUI(int ui)
        {
            EducationUITriggerObject o = _uiObjs.objectValue(ui);
            if (o != null)
            {
                o.trigger = true;
            }
        }
        
        public void updateUserUI()
        {
            addUpdateUI(1);
        }

        public void updateGoldUI()
        {
            addUpdateUI(2);
        }

        public void updateGemUI()
        {
            addUpdateUI(3);
        }

        public void updateEnergyUI()
        {
            addUpdateUI(4);
        }

        public void updatePopularityUI()
        {
            addUpdateUI(5);
        }
        
        private void laterUpdateUserUI()
        {
            
        }
        
        private void lateUpdateGoldUI()
        {
            topNode.barNode.goldNode.reloadResource();
            GuideDataHandler.PostNotification("GuideUpdateGoldNotification", null, null);
        }

        private void lateUpdateGemUI()
        {
            topNode.barNode.gemNode.reloadResource();
        }
        
        private void lateUpdatePopularityUI()
        {
            topNode.companyNode.reloadComExp(false);
        }
    }
}
