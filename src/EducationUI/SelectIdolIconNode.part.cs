/*
 * reload fills the button from an idol and an optional requirement. A null idol switches to the
 * empty state and skips everything else. Otherwise it shows name, stars, select icon and
 * popularity effect, and, when a requirement is given, the idol's value for that requirement key.
 */
using FairyGUI;

namespace EducationUI
{
    public partial class SelectIdolIconNode : GButton
    {
        private void awake()
        {
        }
        private void onGObjectDestroy()
        {
        }

        // reload

        public void reload(EducationNode mainNode, IdolData idolData, ActivityData activityData, RequireConfig requireConfig)
        {
            this.mainNode = mainNode;

            this.idolData = idolData;
            this.activityData = activityData;

            // The empty state returns early, so labels and lists keep whatever an earlier reload
            // put there.
            if (this.idolData == null)
            {
                status.selectedIndex = 1;
                return;
            }

            status.selectedIndex = 0;

            nameLabel.text = LocalizedUtils.StringForKey(this.idolData.config.name);

            // Star counts start at 1: a three-star idol selects page 2 and shows three stars.
            page.selectedIndex = this.idolData.config.star - 1;
            starList.numItems = this.idolData.config.star;

            this.icon = this.idolData.config.selectIcon;

            popularityNode.valueLabel.text = ObjectConvert.toMPString(this.idolData.popularityData.effect);

            if (requireConfig != null)
            {
                // The requirement key also names the propertyNode page, so each key must match one
                // of its page names.
                var value = this.idolData.valueByKey(requireConfig.key);
                hasProperty.selectedIndex = value > 0 ? 1 : 0;

                propertyNode.page.selectedPage = requireConfig.key;

                propertyNode.valueLabel.text = ObjectConvert.toMPString(value);
            }
            else
            {
                hasProperty.selectedIndex = 0;
            }
        }
    }
}
