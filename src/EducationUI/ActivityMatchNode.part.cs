/*
 * reload attaches the node to one ActivityObject and picks its requirement list. It then redraws
 * through changeMatchEvent, which also runs whenever that object raises changeMatchEvent.
 * onGObjectDestroy detaches the handler, both on dispose and before a new object is taken.
 */
using FairyGUI;

namespace EducationUI
{
    public partial class ActivityMatchNode : GComponent
    {
        private void awake()
        {
        }

        private void onGObjectDestroy()
        {
            if (activityObject != null)
            {
                activityObject.changeMatchEvent -= changeMatchEvent;
            }
        }

        // reload

        public void reload(EducationNode mainNode, ActivityObject activityObject)
        {
            // Detaching from the previous activity object first means an old object no longer
            // updates this node after a reload.
            onGObjectDestroy();
            this.mainNode = mainNode;

            this.activityObject = activityObject;

            // Removing before adding leaves exactly one subscription even if this object was
            // already attached.
            activityObject.changeMatchEvent -= changeMatchEvent;
            activityObject.changeMatchEvent += changeMatchEvent;

            // Explicit requirements win over gender requirements; with neither, require is null.
            if (activityObject.activityData.entry.require.Count > 0)
            {
                require = activityObject.activityData.entry.requireList;
            }
            else if (activityObject.activityData.entry.gender.Count > 0)
            {
                require = activityObject.activityData.entry.genderList;
            }
            else
            {
                require = null;
            }

            changeMatchEvent();
        }

        // working
        private void changeMatchEvent()
        {
            // Shows the current total, then a white "/" and the required popularity formatted by
            // ObjectConvert.toMPString. Page 1 marks a met popularity requirement.
            valueLabel.text = string.Format("{0}[color=#FFFFFF]/{1}[/color]",
                activityObject.totalPopularity, ObjectConvert.toMPString(activityData.entry.popularity));

            matchPage.selectedIndex = activityObject.popularityMatched ? 1 : 0;
        }
    }
}
