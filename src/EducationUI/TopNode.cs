/*
 * Binds the top area to its package resource, a bar node and a company node taken from children 0
 * and 1. reload passes mainNode down to both, which do their own subscriptions. A click on the
 * company node, wired in awake, opens a CompanyWindow constructed with false. Dispose runs
 * onGObjectDestroy before the base disposal.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
    public partial class TopNode : GComponent
    {
        public TopBarNode barNode;
        public CompanyBarNode companyNode;
        public const string URL = "ui://i5c3g3lsry8dtadjh0";

        public EducationNode mainNode { get; private set; }
        public EducationData mainData => mainNode.mainData;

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

        // reload

        public void reload(EducationNode mainNode)
        {
            this.mainNode = mainNode;

            barNode.reload(this.mainNode);
            companyNode.reload(this.mainNode);
        }
        // event

        private void companyBtnEvent()
        {
            var win = new CompanyWindow(false);
            SingletonData<PopupManager>.Instance.ShowWindow(win);
        }

        public static TopNode CreateInstance()
        {
            return (TopNode)UIPackage.CreateObject("EducationUI", "TopNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            barNode = (TopBarNode)GetChildAt(0);
            companyNode = (CompanyBarNode)GetChildAt(1);
        }
    }
}
