/*
 * Roster screen of unlocked idols with a detail panel. reload binds the data, subscribes to idol
 * hires, and wires the list renderer and click handler before building the list. Each rebuild
 * sorts the idols by star rating, highest first, and switches the page by whether any idols exist.
 * It then selects the first idol and shows it in the detail panel. Clicking a cell shows that
 * cell's idol, and a hire rebuilds everything.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace EducationUI
{
    public class IdolManageNode : GComponent
    {
        public Controller page;
        public GGraph bg;
        public IdolManageDetailNode detailNode;
        public GGraph listBg;
        public GList list;
        public GTextField tipsLabel;

        public const string URL = "ui://i5c3g3lsr96otadjkv";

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

        /// <summary>
        /// Holds the same list object returned by unlockIdolDatas; the sort below reorders that
        /// object in place.
        /// </summary>
        private List<IdolData> _idolDatas;
        private void awake()
        {

        }

        private void onGObjectDestroy()
        {
            if (mainNode != null && mainData != null)
            {
                mainData.hireIdolEvent -= hireIdolEvent;
            }
        }

        public void reload(EducationNode mainNode)
        {
            this.mainNode = mainNode;
            // Subscribing lets a newly hired idol appear without a manual refresh.
            mainData.hireIdolEvent += hireIdolEvent;

            list.itemRenderer = itemRenderer;
            list.onClickItem.Add(clickItemEvent);
            reload();
        }

        private void reload()
        {
            _idolDatas = mainData.unlockIdolDatas;
            // Comparing y to x gives descending order, so stars 1, 3, 2 become 3, 2, 1. List.Sort
            // is not stable, so idols with equal stars may swap.
            _idolDatas.Sort((IdolData x, IdolData y) => y.config.star.CompareTo(x.config.star));
            // Page 0 is used for an empty roster and page 1 when at least one idol exists.
            this.page.selectedIndex = _idolDatas.Count > 0 ? 1 : 0;

            // Setting numItems renders each cell through itemRenderer, which reads _idolDatas, so
            // the list must be sorted first.
            list.numItems = _idolDatas.Count;
            list.ClearSelection();
            if (_idolDatas.Count > 0)
            {
                // Selects the first, highest-star row without scrolling it into view, so that the
                // highlight matches the idol shown in the detail panel.
                list.AddSelection(0, false);
                detailNode.reload(mainNode, _idolDatas.objectValue<IdolData>(0));
            }
        }

        private void hireIdolEvent(IdolData idolData)
        {
            reload();
        }

        private void itemRenderer(int index, GObject obj)
        {
            (obj as IdolManageIconNode).reload(mainNode, _idolDatas.objectValue<IdolData>(index));
        }

        private void clickItemEvent(EventContext context)
        {
            // For onClickItem, FairyGUI passes the clicked item object in context.data.
            var node = context.data as IdolManageIconNode;
            detailNode.reload(mainNode, node.idolData);
        }

        public static IdolManageNode CreateInstance()
        {
            return (IdolManageNode)UIPackage.CreateObject("EducationUI", "IdolManageNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            page = GetControllerAt(0);
            bg = (GGraph)GetChildAt(0);
            detailNode = (IdolManageDetailNode)GetChildAt(1);
            listBg = (GGraph)GetChildAt(2);
            list = (GList)GetChildAt(3);
            tipsLabel = (GTextField)GetChildAt(4);
        }
    }
}
