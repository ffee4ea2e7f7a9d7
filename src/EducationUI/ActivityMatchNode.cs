/*
 * Binds a FairyGUI component that shows an activity's popularity match to its package resource.
 * ConstructFromXML assigns the controller and children by index, so the fields follow the
 * resource's child order. ConstructFromResource calls awake, and Dispose calls onGObjectDestroy
 * before the base disposal. mainData and activityData read through mainNode and activityObject, so
 * reading them before reload sets those throws.
 */
using System.Collections.Generic;
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
    public partial class ActivityMatchNode : GComponent
    {
        public Controller matchPage;
        public GTextField renqiLabel;
        public GTextField valueLabel;
        public GImage popularityIcon;
        public const string URL = "ui://i5c3g3lsn78wtadjiy";

        public EducationNode mainNode { get; private set; }
        public EducationData mainData => mainNode.mainData;

        public ActivityObject activityObject { get; private set; }
        public ActivityData activityData => activityObject.activityData;

        public List<RequireConfig> require { get; private set; }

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

        public static ActivityMatchNode CreateInstance()
        {
            return (ActivityMatchNode)UIPackage.CreateObject("EducationUI", "ActivityMatchNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Controller 0 is the match state, which changeMatchEvent sets to 1 when matched and 0
            // otherwise.
            matchPage = GetControllerAt(0);
            renqiLabel = (GTextField)GetChildAt(0);
            valueLabel = (GTextField)GetChildAt(1);
            popularityIcon = (GImage)GetChildAt(2);
        }
    }
}
