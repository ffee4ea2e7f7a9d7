/*
 * Drives the scout panel. After resource construction it collects its three scout cells, and
 * reload hands each cell its scout data and the shared hireScoutEvent callback. That callback
 * allows one hire at a time, using the panel's touchable flag as the lock. The flag is cleared
 * before mainData.hireScout and set again only when the hire returns null or when the
 * PickIdolWindow invokes its callback. getScoutCellNode finds a cell by its scout id.
 */
using System.Collections.Generic;

namespace EducationUI
{
    partial class ScoutNode
    {
        private List<IdolData> _idolDatas;
        /// <summary>
        /// The three scout cells in child order, filled in awake and scanned by getScoutCellNode.
        /// </summary>
        private List<FairyGUI.GObject> _cellNodes;
    }

    public partial class ScoutNode : FairyGUI.GComponent
    {
    }
    /// Generated from FairyGUI
    public partial class ScoutNode : FairyGUI.GComponent
    {
        public FairyGUI.GGraph bg;
        public ScoutCellNode scoutBtn1;
        public ScoutCellNode scoutBtn2;
        public ScoutOtherNode scoutBtn3;
        public const string URL = "ui://i5c3g3lsry8dtadjh9";

        public EducationNode mainNode { get; private set; }
        /// <summary>
        /// Reads through mainNode, so it throws NullReferenceException until reload has set
        /// mainNode.
        /// </summary>
        public EducationData mainData { get { return mainNode.mainData; } }

        public static ScoutNode CreateInstance()
        {
            return (ScoutNode)FairyGUI.UIPackage.CreateObject("EducationUI", "ScoutNode");
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            // Runs after the base build, which has already called ConstructFromXML, so scoutBtn1
            // to scoutBtn3 are bound before awake adds them to the list.
            awake();
        }

        public override void Dispose()
        {
            // The panel's own teardown runs before base.Dispose, while its children are still in
            // place.
            onGObjectDestroy();
            base.Dispose();
        }

        private void awake()
        {
            _cellNodes = new List<FairyGUI.GObject>();
            _cellNodes.Add(scoutBtn1);
            _cellNodes.Add(scoutBtn2);
            _cellNodes.Add(scoutBtn3);
        }

        private void onGObjectDestroy()
        {
            
        }

        public void reload(EducationNode mainNode)
        {
            // Set first so that the mainData reads in the following lines resolve through the new
            // node.
            this.mainNode = mainNode;
            // Scout keys 1, 2 and 3 go to the three buttons in order, and all three share
            // hireScoutEvent as their hire callback.
            scoutBtn1.reload(this.mainNode, mainData.scoutDataRoot.getData(1), hireScoutEvent);
            scoutBtn2.reload(this.mainNode, mainData.scoutDataRoot.getData(2), hireScoutEvent);
            scoutBtn3.reload(this.mainNode, mainData.scoutDataRoot.getData(3), hireScoutEvent);
        }

        private void hireScoutEvent(ScoutData scoutData, string key)
        {
            // A cleared touchable flag means a hire is already under way, so a second tap is
            // ignored.
            if (!touchable)
            {
                return;
            }
            
            GuideDataHandler.PostNotification("GuideTouchScoutCellBtnNotification", null, null);
            
            // When no more idols can be hired, a localized notice is shown and the flag is left
            // set, so the panel stays usable.
            if (!mainData.canHireIdol())
            {
                Global.Instance.showNoticeInformationNodeByString(LocalizedUtils.Format("艺人已到上限，积攒人气升级公司来提高艺人上限！"), default(UnityEngine.Vector2), false);
                return;
            }
            // Locks the panel before hiring, so taps made while the pick window is open are
            // ignored.
            touchable = false;

            List<IdolData> idols = mainData.hireScout(scoutData, key);
            // A null result means no idols came back; the lock is released at once and no window
            // opens.
            if (idols == null)
            {
                touchable = true;
                return;
            }
            
            // The lock is released only inside this callback, so the panel stays untouchable until
            // the window invokes it.
            PickIdolWindow window = new PickIdolWindow(scoutData, idols, (idolData) =>
            {		    
                touchable = true;
            });
            SingletonData<PopupManager>.Instance.ShowWindow(window);
        }

        public FairyGUI.GObject getScoutCellNode(int id)
        {
            // Linear scan in list order: the first cell whose scoutData.id matches is returned,
            // and null if none does.
            foreach (var cellNode in _cellNodes)
            {
                var node = cellNode as ScoutCellNode;
                if (node != null && node.scoutData.id == id)
                {
                    return node;
                }
                // Checked separately because scoutBtn3 is a ScoutOtherNode rather than a
                // ScoutCellNode.
                var node1 = cellNode as ScoutOtherNode;
                if (node1 != null && node1.scoutData.id == id)
                {
                    return node1;
                }
            }
            return null;
        }

        public override void ConstructFromXML (FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            bg = (FairyGUI.GGraph)GetChildAt(0);
            scoutBtn1 = (ScoutCellNode)GetChildAt(1);
            scoutBtn2 = (ScoutCellNode)GetChildAt(2);
            scoutBtn3 = (ScoutOtherNode)GetChildAt(3);
        }
    }
}
