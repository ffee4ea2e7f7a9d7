/*
 * Cell that shows an idol's sketch icon. reload stores the scout data and the idol data; only the
 * idol's config is used to set the image. The cell subscribes to no events, so its lifecycle hooks
 * do nothing.
 */
using DG.Tweening;
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace EducationUI
{
    public class PickIdolCellNode : GButton
    {
        public GImage bg;
        public GLoader iconNode;

        public const string URL = "ui://i5c3g3lsn78wtadjj8";

        public EducationNode mainNode { get; private set; }
        public EducationData mainData
        {
            get
            {
                return mainNode.mainData;
            }
        }
        /// <summary>
        /// Kept on the cell only as a readable property.
        /// </summary>
        public ScoutData scoutData { get; private set; }
        public IdolData idolData { get; private set; }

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

        public void reload(EducationNode mainNode, ScoutData scoutData, IdolData idolData)
        {
            this.mainNode = mainNode;
            this.scoutData = scoutData;
            this.idolData = idolData;
            // A null idolData makes this line throw.
            this.iconNode.url = this.idolData.config.sketchIcon;
        }

        public static PickIdolCellNode CreateInstance()
        {
            return (PickIdolCellNode)UIPackage.CreateObject("EducationUI", "PickIdolCellNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            bg = (GImage)GetChildAt(0);
            iconNode = (GLoader)GetChildAt(1);
        }
    }
}
