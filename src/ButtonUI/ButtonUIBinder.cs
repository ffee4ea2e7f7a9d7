/*
 * Registers each ButtonUI wrapper class for its package URL; this must run before those items are
 * created, or CreateObject yields plain FairyGUI objects and the casts in CreateInstance fail.
 */
namespace ButtonUI
{
	public class ButtonUIBinder
	{
		public static void BindAll()
		{
            FairyGUI.UIObjectFactory.SetPackageItemExtension(AdsButton.URL, typeof(AdsButton));
            FairyGUI.UIObjectFactory.SetPackageItemExtension(BackButton.URL, typeof(BackButton));
            FairyGUI.UIObjectFactory.SetPackageItemExtension(CloseButton.URL, typeof(CloseButton));
            FairyGUI.UIObjectFactory.SetPackageItemExtension(MiddleButton.URL, typeof(MiddleButton));
            FairyGUI.UIObjectFactory.SetPackageItemExtension(MiddleCostButton.URL, typeof(MiddleCostButton));

        }
	}
}
