/*
 * Binds the reward panel's page controller and its six children by index, from the background and
 * title through the reward list, confirm button and empty-reward label.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	// Generated from FairyGUI

	public class GetRewardNode : GComponent
	{
		public const string URL = "ui://i5c3g3lslptdtadjnl";

		public Controller page;
		public GGraph bg;
		public GTextField titleLabel;
		public GGraph listBg;
		public GList rewardList;
		public GButton confirmBtn;
		public GTextField noRewardLabel;

		public static GetRewardNode CreateInstance()
		{
			return (GetRewardNode)UIPackage.CreateObject("EducationUI","GetRewardNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Controllers have their own index sequence, separate from children, so controller 0
			// does not clash with child 0.
			page = this.GetControllerAt(0);
			bg = (GGraph)GetChildAt(0);
			titleLabel = (GTextField)GetChildAt(1);
			listBg = (GGraph)GetChildAt(2);
			rewardList = (GList)GetChildAt(3);
			confirmBtn = (GButton)GetChildAt(4);
			noRewardLabel = (GTextField)GetChildAt(5);
		}
	}
}
