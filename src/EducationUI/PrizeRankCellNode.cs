/*
 * Renders one row of the prize rank list: a rank label and a company name. One controller marks
 * first place, and another marks the row belonging to the player. PrizeMatchNode's list renderer
 * calls reload each time the row is bound, and the player's row also plays a show transition.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace EducationUI
{
    public class PrizeRankCellNode : GComponent
    {
        public Controller page;
        public Controller rankPage;
        public PrizeRankAniNode aniNode;
        public Transition showAni;
        public const string URL = "ui://i5c3g3lsn78wtadjju";
        public EducationNode mainNode { get; private set; }
        public EducationData mainData { get { return mainNode.mainData; } }

        public PrizeData prizeData { get; private set; }
        public PrizeRankConfig rankConfig { get; private set; }
        public int selfRank { get; private set; }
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

        }
        private void onGObjectDestroy()
        {
        }
        public void reload(EducationNode mainNode, PrizeData prizeData, PrizeRankConfig rankConfig, int selfRank)
        {
            this.mainNode = mainNode;
            this.prizeData = prizeData;
            this.rankConfig = rankConfig;
            this.selfRank = selfRank;
            // A null rankConfig shows a "no rank" label and is treated as the player's row (page
            // 0), so the name becomes the player's own company text.
            if (this.rankConfig == null)
            {
                aniNode.rankLabel.text = LocalizedUtils.Format("没有\n名次");
                rankPage.selectedIndex = 0;
                page.selectedIndex = 0;
            }
            else 
            {
                // Ranks 1 to 3 get a TOP prefix, so rank 2 shows "TOP2". Higher ranks are shown
                // through toMPString(999).
                if (this.rankConfig.rank <= 3)
                {
                    aniNode.rankLabel.text = LocalizedUtils.Format("TOP{0}", this.rankConfig.rank);
                }
                else 
                {
                    aniNode.rankLabel.text = this.rankConfig.rank.toMPString(999);
                }
                // rankPage index 1 is used only for first place.
                rankPage.selectedIndex = this.rankConfig.rank == 1 ? 1 : 0;
                // Page 0 marks the row whose rank equals the player's rank. All other rows get
                // page 1.
                page.selectedIndex = this.rankConfig.rank == this.selfRank ? 0 : 1;
            }
            // Only the player's row plays showAni. Batching is invalidated every frame after Play
            // starts.
            if (page.selectedIndex == 0)
            {
                aniNode.nameLabel.text = LocalizedUtils.Format("你的经纪公司");
                showAni.Play();
                showAni.invalidateBatchingEveryFrame = true;
            }
            else 
            {
                // rankConfig is not null in this branch, because page 1 can only be chosen when a
                // config exists.
                aniNode.nameLabel.text = LocalizedUtils.Format(this.rankConfig.companyConfig.name);
            }
        }
        public static PrizeRankCellNode CreateInstance()
        {
            return (PrizeRankCellNode)UIPackage.CreateObject("EducationUI", "PrizeRankCellNode");
        }
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            page = GetControllerAt(0);
            rankPage = GetControllerAt(1);
            aniNode = (PrizeRankAniNode)GetChildAt(0);
            showAni = GetTransitionAt(0);
        }
    }
}
