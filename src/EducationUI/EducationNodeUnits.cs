/*
 * Creates the UnitManager, the boss in sceneNode's boss area, and one idol per unlocked idol data.
 * The idols are spread over areas idolArea1 to idolArea12 and wrap after that.
 */
using FairyGUI;
using Spine.Unity;
using UnityEngine;

namespace EducationUI
{
    public partial class EducationNode
    {
        /// <summary>
        /// Area names cycle by index: index 0 uses idolArea1, index 11 uses idolArea12 and index 12
        /// wraps back to idolArea1.
        /// </summary>
        public const int idolAreaMax = 12;

        public UnitManager unitMgr
        {
            get; private set;
        }
        
        public Boss boss
        {
            get; private set;
        }
        

        private void startUnit()
        {
            unitMgr = new UnitManager();
	        // mainNode is set before preload so the manager can reach this node while preloading.
	        unitMgr.mainNode = this;
            unitMgr.preload();
            
            createBoss();
            createIdol();
        }

        private void stopUnit()
        {
            unitMgr.stop();
        }

        private void createBoss()
        {
            boss = unitMgr.createBoss(sceneNode.bossMoveArea);
        }

        /// <summary>
        /// Needs mainData and sceneNode, so it runs after startData and startUI in Awake.
        /// </summary>
        private void createIdol()
        {
            var moveArea = sceneNode.idolAreaNode;

            for (int i = 0; i < mainData.unlockIdolDatas.Count; ++i)
            {
                var idolData = mainData.unlockIdolDatas[i];
                GGraph area = moveArea.GetChild("idolArea" + (i % idolAreaMax + 1)).asGraph;
                unitMgr.createIdol(idolData, area);
            }
        }

    }
}
