/*
 * Draws a twelve-month calendar for the company's current year and marks the months that hold a
 * prize. awake looks up the twelve month icons by name into _monthNodes. reload first drops any
 * prior subscription, then binds the new EducationNode. It listens for the prize system's unlock
 * only while that system exists and is still locked. Next it resets every month to carry no prize,
 * and reloadPrize then attaches the prizes whose year matches the company year.
 * getCalenderIconNode lets callers find the first month whose prize is still pending.
 */
using System.Collections.Generic;
using DG.Tweening;
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace EducationUI
{
    public class CalendarNode : GComponent
    {
        /// <summary>
        /// Index i holds month i + 1. It is filled by child name in awake, separately from the
        /// monthNode1..12 fields bound by child index.
        /// </summary>
        private List<CalenderIconNode> _monthNodes;

        public GImage bg;
        public GTextField titleLabel;
        public CalenderIconNode monthNode1;
        public CalenderIconNode monthNode2;
        public CalenderIconNode monthNode3;
        public CalenderIconNode monthNode4;
        public CalenderIconNode monthNode5;
        public CalenderIconNode monthNode6;
        public CalenderIconNode monthNode7;
        public CalenderIconNode monthNode8;
        public CalenderIconNode monthNode9;
        public CalenderIconNode monthNode10;
        public CalenderIconNode monthNode11;
        public CalenderIconNode monthNode12;

        public const string URL = "ui://i5c3g3lskvw07";

        public EducationNode mainNode { get; private set; }
        public EducationData mainData
        {
            get
            {
                return mainNode.mainData;
            }
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            awake();
        }

        public override void Dispose()
        {
            onGObjectDestroy();
            base.Dispose();
        }

        private void awake()
        {
            _monthNodes = new List<CalenderIconNode>();
            for (int i = 1; i <= 12; i++)
            {
                // as yields null for a missing or differently typed child, and that null entry
                // would throw later when reload calls into it.
                var node = GetChild("monthNode" + i) as CalenderIconNode;
                _monthNodes.Add(node);
            }
        }

        private void onGObjectDestroy()
        {
            // Both checks are needed: a null mainNode means reload never ran, and a null
            // prizeSystemData means nothing was subscribed.
            if (mainNode != null && mainData.prizeSystemData != null)
            {
                mainData.prizeSystemData.unlockSystemAction -= PrizeSystemData_UnlockSystemAction;
            }
        }

        public void reload(EducationNode mainNode)
        {
            // Detaches from the previous data before mainNode is replaced; on the first call
            // mainNode is null and this does nothing.
            onGObjectDestroy();
            this.mainNode = mainNode;
            // Once the system is unlocked there is no further unlock to wait for, so the handler
            // is attached only while it is still locked.
            if (mainData.prizeSystemData != null && !mainData.prizeSystemData.isUnlock)
            {
                mainData.prizeSystemData.unlockSystemAction += PrizeSystemData_UnlockSystemAction;
            }
            // Every month is reset with a null prize first, so prizes from an earlier year or data
            // set do not linger.
            for (int i = 0; i < _monthNodes.Count; i++)
            {
                _monthNodes[i].reload(this.mainNode, i + 1, null);
            }

            reloadPrize();
        }

        private void reloadPrize()
        {
            // Prize months are 1-based, so a prize in month 3 lands at index 2. If two prizes
            // share a month, the later one in the list overwrites the earlier. A month outside
            // 1..12 makes the list index throw ArgumentOutOfRangeException.
            var list = mainData.prizeDataRoot.dataList.FindAll(x => x.year == mainData.companyDataRoot.year);
            foreach (var prizeData in list)
            {
                _monthNodes[prizeData.month - 1].reload(mainNode, prizeData.month, prizeData);
            }
        }

        /// <summary>
        /// Scans January to December and returns the earliest month whose prize is not Over. It
        /// returns null when no month has a pending prize.
        /// </summary>
        public CalenderIconNode getCalenderIconNode()
        {
            foreach (var monthNode in _monthNodes)
            {
                if (monthNode.prizeData != null && monthNode.prizeData.status != PrizeStatus.Over)
                {
                    return monthNode;
                }
            }
            return null;
        }

        /// <summary>
        /// The system name is ignored: any unlock notification re-runs reloadPrize for the current
        /// year.
        /// </summary>
        private void PrizeSystemData_UnlockSystemAction(string system)
        {
            reloadPrize();
        }

        public static CalendarNode CreateInstance()
        {
            return (CalendarNode)UIPackage.CreateObject("EducationUI", "CalendarNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            bg = (GImage)GetChildAt(0);
            titleLabel = (GTextField)GetChildAt(1);
            // Children 2 to 13 are months 1 to 12 in package order.
            monthNode1 = (CalenderIconNode)GetChildAt(2);
            monthNode2 = (CalenderIconNode)GetChildAt(3);
            monthNode3 = (CalenderIconNode)GetChildAt(4);
            monthNode4 = (CalenderIconNode)GetChildAt(5);
            monthNode5 = (CalenderIconNode)GetChildAt(6);
            monthNode6 = (CalenderIconNode)GetChildAt(7);
            monthNode7 = (CalenderIconNode)GetChildAt(8);
            monthNode8 = (CalenderIconNode)GetChildAt(9);
            monthNode9 = (CalenderIconNode)GetChildAt(10);
            monthNode10 = (CalenderIconNode)GetChildAt(11);
            monthNode11 = (CalenderIconNode)GetChildAt(12);
            monthNode12 = (CalenderIconNode)GetChildAt(13);
        }
    }
}
