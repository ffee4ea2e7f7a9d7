/*
 * Shows the training list. awake installs ItemRenderer on the list. reload stores the
 * EducationNode, sets the localized title and sizes the list to trainDataRoot.dataList. The list
 * then calls ItemRenderer to fill each item from the data entry at the same index.
 */
namespace EducationUI
{
    public partial class TrainNode : FairyGUI.GComponent
    {
    }
    /// Generated from FairyGUI
    public partial class TrainNode : FairyGUI.GComponent
    {
        public FairyGUI.GGraph bg1;
        public FairyGUI.GGraph titleBg;
        public FairyGUI.GGraph titleBg1;
        public FairyGUI.GTextField titleLabel;
        public FairyGUI.GList list;
        public const string URL = "ui://i5c3g3lsry8dtadjhc";

        public EducationNode mainNode { get; private set; }
        public EducationData mainData { get { return mainNode.mainData; } }

        public static TrainNode CreateInstance()
        {
            return (TrainNode)FairyGUI.UIPackage.CreateObject("EducationUI", "TrainNode");
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            // Called after the base build, which has already bound list through ConstructFromXML,
            // so the renderer can be attached here.
            awake();
        }

        public override void Dispose()
        {
            onGObjectDestroy();
            base.Dispose();
        }

        private void awake()
        {
            // Must be in place before numItems is first set in reload, since the list fills its
            // items through this renderer.
            list.itemRenderer = ItemRenderer;
        }

        private void onGObjectDestroy()
        {
            
        }

        public void reload(EducationNode mainNode)
        {
            // Must be set before numItems below, because changing numItems makes the list call
            // ItemRenderer, which reads mainNode and mainData.
            this.mainNode = mainNode;
            titleLabel.text = LocalizedUtils.StringForKey("艺人训练");
            // Example: a dataList of 4 entries gives 4 items, rendered with indices 0 to 3.
            list.numItems = mainData.trainDataRoot.dataList.Count;
        }

        private void ItemRenderer(int index, FairyGUI.GObject item)
        {
            // Items are expected to be TrainCellNode instances, and index goes straight into
            // dataList, so it must stay below that list's Count.
            var node = item as TrainCellNode;
            node.reload(mainNode, mainData.trainDataRoot.dataList[index]);
        }

        public override void ConstructFromXML (FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            bg1 = (FairyGUI.GGraph)GetChildAt(0);
            titleBg = (FairyGUI.GGraph)GetChildAt(1);
            titleBg1 = (FairyGUI.GGraph)GetChildAt(2);
            titleLabel = (FairyGUI.GTextField)GetChildAt(3);
            list = (FairyGUI.GList)GetChildAt(4);
        }
    }
}
