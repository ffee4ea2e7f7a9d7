/*
 * Binds an upgrade button's page controller, two background graphs, the maxIcon graph and a title
 * text field, after GButton has built them.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	// Generated from FairyGUI

	public class IdolUpgradeBtn : GButton
	{
		public const string URL = "ui://i5c3g3lsr96otadjl0";

		public Controller page;
		public GGraph shadow;
		public GGraph bg;
		public GGraph maxIcon;
		public GTextField titleLabel;

		public static IdolUpgradeBtn CreateInstance()
		{
			return (IdolUpgradeBtn)UIPackage.CreateObject("EducationUI","IdolUpgradeBtn");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			page = this.GetControllerAt(0);
			shadow = (GGraph)GetChildAt(0);
			bg = (GGraph)GetChildAt(1);
			// Child index 2 has no field here, so maxIcon is the fourth child and titleLabel is
			// the fifth.
			maxIcon = (GGraph)GetChildAt(3);
			titleLabel = (GTextField)GetChildAt(4);
		}
	}
}
