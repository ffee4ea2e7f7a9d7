/*
 * Holds four GObjectPool slots parented under Global's transform: slot 0 for unit text, 1 for
 * human dialogue, 2 for boss and 3 for idol unit nodes. Pop fetches by the slot's URL, shows the
 * object and casts it. Push returns the object to its slot and detaches it without disposing it.
 */
using FairyGUI;
using UnityEngine;

namespace EducationUI
{
    public partial class EducationNode
    {
        private GObjectPool[] _gObjectStacks;

        private void startStack()
        {
            // Must run before any push or pop, because the array is indexed directly with no
            // bounds or null checks.
            _gObjectStacks = new GObjectPool[4];
            for (int i = 0; i < 4; i++)
            {
                _gObjectStacks[i] = new GObjectPool(Global.Instance.gameObject.transform);
            }
        }
        
        private void stopStack()
        {
            foreach (var v in _gObjectStacks)
            {
                v.Clear();
            }
        }
        
        public void pushHumanDialogueNode(HumanDialogueNode o)
        {
            pushGObject(o, 1);
        }

        public HumanDialogueNode popHumanDialogueNode()
        {
            return popGObject<HumanDialogueNode>(1);
        }
        
        public void pushBossNode(BossNode o)
        {
            pushGObject(o, 2);
        }

        public BossNode popBossNode()
        {
            return popGObject<BossNode>(2);
        }
        
        public void pushIdolUnitNode(IdolUnitNode o)
        {
            pushGObject(o, 3);
        }

        public IdolUnitNode popIdolUnitNode()
        {
            return popGObject<IdolUnitNode>(3);
        }
        
        public void pushUnitTextNode(UnitTextNode o)
        {
            pushGObject(o, 0);
        }

        public UnitTextNode popUnitTextNode()
        {
            return popGObject<UnitTextNode>(0);
        }

        public void pushGObject(GObject o, int index)
        {
            _gObjectStacks[index].ReturnObject(o);
            // removeFromParent(false) detaches without disposing, so the pooled object can be
            // reused.
            o.removeFromParent(false);
        }

        public T popGObject<T>(int index) where T : FairyGUI.GObject
        {
            var o = _gObjectStacks[index].GetObject(GObjectStack.Urls.objectValue(index));
            if (o != null)
            {
                o.visible = true;
            }

            // The cast returns null when the pooled object is not a T.
            return o as T;
        }
    }
}
