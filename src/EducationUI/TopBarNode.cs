/*
 * Binds the top bar to its package resource: a title background, a date node and gold, gem and
 * energy resource nodes, assigned by child index. ConstructFromResource runs awake, which wires
 * the energy click, and Dispose runs onGObjectDestroy first to drop the time handler. mainData
 * reads through mainNode, which reload sets.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
    public partial class TopBarNode : GComponent
    {
        public GImage titleBg;
        public CalendarDateNode dateNode;
        public ResourceNode goldNode;
        public ResourceNode gemNode;
        public ResourceNode energyNode;
        public const string URL = "ui://i5c3g3lsn78wtadjk7";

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

        public static TopBarNode CreateInstance()
        {
            return (TopBarNode)UIPackage.CreateObject("EducationUI", "TopBarNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            titleBg = (GImage)GetChildAt(0);
            dateNode = (CalendarDateNode)GetChildAt(1);
            goldNode = (ResourceNode)GetChildAt(2);
            gemNode = (ResourceNode)GetChildAt(3);
            energyNode = (ResourceNode)GetChildAt(4);
        }
    }
}
