/*
 * Switches the page into the battle and match screens. Each method returns early if that page is
 * already selected, so a repeated call does not double-count company time. Battle increases the
 * company time, and closing the match result decreases it and returns to mainScene.
 */
using FairyGUI;
using UnityEngine;
using GameLib.NotificationCenter;
using NotificationType = GameLib.NotificationCenter.NotificationType;

namespace EducationUI
{
    public partial class EducationNode
    {
        public void runPrizeBattle(PrizeData prizeData, System.Collections.Generic.List<IdolData> idolDatas)
        {
            if (page.selectedPage == "battle")
            {
                return;
            }

            mainData.increaseCompanyTime();
            page.selectedPage = "battle";
            battleNode.reload(this, prizeData, idolDatas);
        }

        public void playPrizeResult(PrizeData prizeData, int rank)
        {
            if (page.selectedPage == "match")
            {
                return;
            }
            
            mainData.runPrize(prizeData, rank);
            page.selectedPage = "match";
            prizeNode.reload(this, prizeData, rank, () =>
            {
                page.selectedPage = "mainScene";
                mainData.decreaseCompanyTime();
            });
        }
        
    }
}
