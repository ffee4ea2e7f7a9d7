/*
 * Registers the four RateUI wrapper types by URL, which RateNode and RateAdapterNode rely on when
 * casting their children to RateUIOrangeButton and RateNode.
 */
namespace RateUI
{
	public class RateUIBinder
	{
		public static void BindAll()
		{
            FairyGUI.UIObjectFactory.SetPackageItemExtension(RateUIOrangeButton.URL, typeof(RateUIOrangeButton));
            FairyGUI.UIObjectFactory.SetPackageItemExtension(RateAdapterNode.URL, typeof(RateAdapterNode));
            FairyGUI.UIObjectFactory.SetPackageItemExtension(RateNode.URL, typeof(RateNode));
            FairyGUI.UIObjectFactory.SetPackageItemExtension(RateMainNode.URL, typeof(RateMainNode));

        }
	}
}
