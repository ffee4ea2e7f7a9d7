/*
 * awake wires company node clicks to companyBtnEvent, and destroy releases nothing.
 */
using FairyGUI;

namespace EducationUI
{
    public partial class TopNode : GComponent
    {
        private void awake()
        {
            companyNode.onClick.Add(companyBtnEvent);
        }

        private void onGObjectDestroy()
        {
        }
    }
}
