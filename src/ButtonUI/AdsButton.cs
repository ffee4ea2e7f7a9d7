/*
 * Wraps the AdsButton package item: CreateInstance builds it by package and item name, and
 * ConstructFromXML caches its two controllers and three children by index.
 */
namespace ButtonUI
{
	public class AdsButton : FairyGUI.GButton
	{
		public FairyGUI.Controller status;
		public FairyGUI.Controller iconStatus;
		public FairyGUI.GImage iconNode1;
		public FairyGUI.GImage iconNode;
		public FairyGUI.GTextField titleLabel;
		public const string URL = "ui://1urp4ybgfajmtadiwl";

		public static AdsButton CreateInstance()
		{
			return (AdsButton)FairyGUI.UIPackage.CreateObject("ButtonUI", "AdsButton");
		}

		public AdsButton()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			status = GetControllerAt(0);
			iconStatus = GetControllerAt(1);
			iconNode1 = (FairyGUI.GImage)GetChildAt(0);
			iconNode = (FairyGUI.GImage)GetChildAt(1);
			// Children 2 to 4 are skipped, so each index here must match the child order in the
			// package.
			titleLabel = (FairyGUI.GTextField)GetChildAt(5);
		}
	}
}
