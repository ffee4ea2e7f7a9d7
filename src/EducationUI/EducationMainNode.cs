/*
 * Outer layer of the education screen that binds child 0 as the EducationNode. ScoutNode and
 * TrainNode read their data through that node's mainData.
 */
namespace EducationUI
{
    public partial class EducationMainNode : FairyGUI.GComponent
    {
    }
    /// Generated from FairyGUI
    public partial class EducationMainNode : FairyGUI.GComponent
    {
        public EducationNode mainNode;
        public const string URL = "ui://i5c3g3lsib7ptadj40";

        public static EducationMainNode CreateInstance()
        {
            return (EducationMainNode)FairyGUI.UIPackage.CreateObject("EducationUI", "EducationMainNode");
        }

        public override void ConstructFromXML (FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            mainNode = (EducationNode)GetChildAt(0);
        }
    }
}
