/*
 * Shows one activity requirement and its rewards as a cell in the idol-selection window. reload
 * keeps the EducationNode and SelectIdolWindow, resets the page controller, writes the
 * current-versus-required value into valueLabel, and sizes rewardList from either the entry's
 * reward list or its extraReward list. rewardItemRenderer fills each SelectIdolRewardNode from the
 * same list, picked by the same requirePage test. checkRequire moves page to 1 when the window
 * reports this requirement met. Clicking a reward shows its config description as a notice. reload
 * must run before the renderer or checkRequire, because both read window.
 */
using UnityEngine;
using FairyGUI;
using EducationUI;

namespace IdolUI
{
    public class ActivityRequireNode : GComponent
    {
        public EducationNode mainNode { get; private set; }
        /// <summary>
        /// Reads through mainNode, so it throws a NullReferenceException until reload has assigned
        /// one.
        /// </summary>
        public EducationData mainData { get { return mainNode.mainData; } }
        public SelectIdolWindow window { get; private set; }

        public Controller page;
        public Controller requirePage;
        public Controller specialPage;
        public Controller propertyPage;
        public GGraph bg;
        public GImage popularityIcon;
        public GLoader iconNode;
        public GTextField titleLabel;
        public GTextField valueLabel;
        public GImage selectedIcon;
        public GList rewardList;
        public Transition showAni;

        public const string URL = "ui://4iftr7xgkvw0tadjmi";

        /// <summary>
        /// FairyGUI runs ConstructFromXML inside the base call, so rewardList is already bound by
        /// the time awake wires it.
        /// </summary>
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

        void awake()
        {
            // Both handlers are attached once here; each numItems assignment in reload then calls
            // the renderer for every index.
            rewardList.itemRenderer = rewardItemRenderer;
            rewardList.onClickItem.Add(rewardIdolItemEvent);
        }

        void onGObjectDestroy()
        {
        }

        public void reload(EducationUI.EducationNode mainNode, SelectIdolWindow window)
        {
            this.mainNode = mainNode;
            this.window = window;
            // Each reload starts back at page 0; checkRequire can move it to 1 afterwards.
            this.page.selectedIndex = 0;
            // requirePage is only read in this class, so the requirement kind must be chosen
            // before reload runs.
            if (this.requirePage.selectedPage == "popularity")
            {
                if (this.window.popularityMatched)
                {
                    // The current total is shown green when met and red otherwise, followed by the
                    // required amount, e.g. 120/100 in green.
                    this.valueLabel.text = LocalizedUtils.Format("[color=#80FF53]{0}[/color]/{1}", this.window.totalPopularity, this.window.activityData.entry.popularity);
                }
                else
                {
                    this.valueLabel.text = LocalizedUtils.Format("[color=#FF0000]{0}[/color]/{1}", this.window.totalPopularity, this.window.activityData.entry.popularity);
                }
                // The reward count drives the renderer, which reads from the same reward list.
                this.rewardList.numItems = this.window.activityData.entry.reward.Count;
            }
            else
            {
                this.rewardList.numItems = this.window.activityData.entry.extraReward.Count;
                var requireSp = this.window.targetRequire;
                // Reads the achieved count for the target key, defaulting to 0 when the key is
                // absent; with a required count of 3 and no match this shows 0/3 in red.
                var ct = DictionaryConvert.objectValue(this.window.requireMatchResult, requireSp.key, 0d);
                // The requirement key doubles as the page name, so each key needs a page of the
                // same name in propertyPage.
                this.propertyPage.selectedPage = requireSp.key;
                // When the entry has no requirements, valueLabel keeps whatever text it had
                // before.
                if (this.window.activityData.entry.require.Count > 0)
                {
                    if (this.window.propertyMatched)
                    {
                        this.valueLabel.text = LocalizedUtils.Format("[color=#80FF53]{0}[/color]/{1}", ct, requireSp.count);
                    }
                    else
                    {
                        this.valueLabel.text = LocalizedUtils.Format("[color=#FF0000]{0}[/color]/{1}", ct, requireSp.count);
                    }
                }
            }
        }

        public void checkRequire()
        {
            // Any requirePage other than these three leaves page unchanged.
            if (this.requirePage.selectedPage == "popularity")
            {
                this.page.selectedIndex = this.window.popularityMatched ? 1 : 0;
            }
            else if (this.requirePage.selectedPage == "gender")
            {
                this.page.selectedIndex = this.window.genderMatched ? 1 : 0;
            }
            else if (this.requirePage.selectedPage == "property")
            {
                this.page.selectedIndex = this.window.propertyMatched ? 1 : 0;
            }
        }

        private void rewardItemRenderer(int index, GObject obj)
        {
            // The item is cast to SelectIdolRewardNode, and ListConvert.objectValue reads the
            // reward at index from whichever list requirePage selects.
            var node = obj as SelectIdolRewardNode;
            if (this.requirePage.selectedPage == "popularity")
            {
                node.reload(this.mainNode, ListConvert.objectValue(this.window.activityData.entry.reward, index));
            }
            else
            {
                node.reload(this.mainNode, ListConvert.objectValue(this.window.activityData.entry.extraReward, index));
            }
        }

        private void rewardIdolItemEvent(EventContext context)
        {
            var node = context.data as SelectIdolRewardNode;
            // keyCount stays null until the item has been reloaded, so clicking an item that was
            // never filled shows no notice.
            if (node.keyCount != null)
            {
                var cfg = node.keyCount.objectConfig;
                Global.Instance.showNoticeInformationNodeByString(LocalizedUtils.Format(cfg.Desc));
            }
        }

        public static ActivityRequireNode CreateInstance()
        {
            return (ActivityRequireNode)UIPackage.CreateObject("IdolUI", "ActivityRequireNode");
        }

        public ActivityRequireNode()
        {
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            page = GetControllerAt(0);
            requirePage = GetControllerAt(1);
            specialPage = GetControllerAt(2);
            propertyPage = GetControllerAt(3);
            bg = (GGraph)GetChildAt(0);
            popularityIcon = (GImage)GetChildAt(1);
            iconNode = (GLoader)GetChildAt(2);
            titleLabel = (GTextField)GetChildAt(3);
            valueLabel = (GTextField)GetChildAt(4);
            selectedIcon = (GImage)GetChildAt(5);
            rewardList = (GList)GetChildAt(6);
            showAni = GetTransitionAt(0);
        }
    }
}
