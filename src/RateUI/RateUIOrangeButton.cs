/*
 * Wraps the orange button used as RateNode.rateBtn, caching its first child as bg, a GImage, once
 * base construction from XML is done.
 */
namespace RateUI
{
	public class RateUIOrangeButton : FairyGUI.GButton
	{
		public FairyGUI.GImage bg;
		public const string URL = "ui://tohc33x4g3sya";

		public static RateUIOrangeButton CreateInstance()
		{
			return (RateUIOrangeButton)FairyGUI.UIPackage.CreateObject("RateUI", "RateUIOrangeButton");
		}

		public RateUIOrangeButton()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			bg = (FairyGUI.GImage)GetChildAt(0);
		}
	}
}
