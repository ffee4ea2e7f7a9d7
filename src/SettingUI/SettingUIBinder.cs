/*
 * Registers the SettingUI wrapper types by URL, so the casts in SettingNode, SettingAdapterNode,
 * SettingMainNode and the combo box classes receive those types; it must run before any of these
 * items is created.
 */
namespace SettingUI
{
	public class SettingUIBinder
	{
		public static void BindAll()
		{
            FairyGUI.UIObjectFactory.SetPackageItemExtension(LanguageComboBoxNodeItem.URL, typeof(LanguageComboBoxNodeItem));
            FairyGUI.UIObjectFactory.SetPackageItemExtension(LanguageComboBoxNodePopup.URL, typeof(LanguageComboBoxNodePopup));
            FairyGUI.UIObjectFactory.SetPackageItemExtension(LanguageComboBoxNode.URL, typeof(LanguageComboBoxNode));
            FairyGUI.UIObjectFactory.SetPackageItemExtension(MusicComboBoxButton.URL, typeof(MusicComboBoxButton));
            FairyGUI.UIObjectFactory.SetPackageItemExtension(SoundComboBoxButton.URL, typeof(SoundComboBoxButton));
            FairyGUI.UIObjectFactory.SetPackageItemExtension(RestoreButton.URL, typeof(RestoreButton));
            // SupportButton and UserNameNode are bound by literal URL strings, so changing either
            // item's URL means editing these lines directly.
            FairyGUI.UIObjectFactory.SetPackageItemExtension("ui://oo5yv8k9cabzc", typeof(SupportButton));
            FairyGUI.UIObjectFactory.SetPackageItemExtension("ui://oo5yv8k9flbxf", typeof(UserNameNode));
            FairyGUI.UIObjectFactory.SetPackageItemExtension(SettingAdapterNode.URL, typeof(SettingAdapterNode));
            FairyGUI.UIObjectFactory.SetPackageItemExtension(SettingNode.URL, typeof(SettingNode));
            FairyGUI.UIObjectFactory.SetPackageItemExtension(SettingMainNode.URL, typeof(SettingMainNode));

        }
	}
}
