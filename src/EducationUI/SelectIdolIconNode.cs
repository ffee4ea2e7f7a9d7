/*
 * Binds an idol selection icon button to its package resource: five controllers, background
 * images, a name label, a buff icon, a star list and two property nodes. ConstructFromXML assigns
 * them by index, and child 2 is not kept in a field. ConstructFromResource runs awake and Dispose
 * runs onGObjectDestroy first. mainData reads through mainNode, which reload sets.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
    public partial class SelectIdolIconNode : GButton
    {
        public Controller page;
        /// <summary>
        /// Index 1 shows the empty slot for a null idol; index 0 shows a filled one.
        /// </summary>
        public Controller status;
        public Controller buffPage;
        public Controller fullPage;
        /// <summary>
        /// Index 1 when the idol has a positive value for the required property.
        /// </summary>
        public Controller hasProperty;
        public GImage bg;
        public GLoader bg1;
        public GTextField nameLabel;
        public GLoader buffIcon;
        public GList starList;
        public IdolPropertyNode popularityNode;
        public IdolPropertyNode propertyNode;
        public const string URL = "ui://i5c3g3lsbnmftadjlp";

        public EducationNode mainNode { get; private set; }
        public EducationData mainData => mainNode.mainData;

        /// <summary>
        /// The idol shown by this button, or null for an empty slot.
        /// </summary>
        public IdolData idolData { get; private set; }
        public ActivityData activityData { get; private set; }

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

        public static SelectIdolIconNode CreateInstance()
        {
            return (SelectIdolIconNode)UIPackage.CreateObject("EducationUI", "SelectIdolIconNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            page = GetControllerAt(0);
            status = GetControllerAt(1);
            buffPage = GetControllerAt(2);
            fullPage = GetControllerAt(3);
            hasProperty = GetControllerAt(4);
            bg = (GImage)GetChildAt(0);
            bg1 = (GLoader)GetChildAt(1);
            nameLabel = (GTextField)GetChildAt(3);
            buffIcon = (GLoader)GetChildAt(4);
            starList = (GList)GetChildAt(5);
            popularityNode = (IdolPropertyNode)GetChildAt(6);
            propertyNode = (IdolPropertyNode)GetChildAt(7);
        }
    }
}
