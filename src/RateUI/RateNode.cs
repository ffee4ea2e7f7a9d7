/*
 * Caches the rating panel's status controller, title, rate button and five star buttons after base
 * construction; the stars are five separate fields, not a list.
 */
namespace RateUI
{
	public class RateNode : FairyGUI.GComponent
	{
		public FairyGUI.Controller status;
		public FairyGUI.GTextField titleLabel;
		public RateUIOrangeButton rateBtn;
		public FairyGUI.GButton star1;
		public FairyGUI.GButton star2;
		public FairyGUI.GButton star3;
		public FairyGUI.GButton star4;
		public FairyGUI.GButton star5;
		public const string URL = "ui://tohc33x4lk685";

		public static RateNode CreateInstance()
		{
			return (RateNode)FairyGUI.UIPackage.CreateObject("RateUI", "RateNode");
		}

		public RateNode()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			status = GetControllerAt(0);
			// Children 0 to 2 get no field; the stars must stay at indices 5 to 9, in order, for
			// star1 to star5 to match.
			titleLabel = (FairyGUI.GTextField)GetChildAt(3);
			rateBtn = (RateUIOrangeButton)GetChildAt(4);
			star1 = (FairyGUI.GButton)GetChildAt(5);
			star2 = (FairyGUI.GButton)GetChildAt(6);
			star3 = (FairyGUI.GButton)GetChildAt(7);
			star4 = (FairyGUI.GButton)GetChildAt(8);
			star5 = (FairyGUI.GButton)GetChildAt(9);
		}
	}
}
