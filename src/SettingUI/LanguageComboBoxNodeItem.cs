/*
 * Wraps one language dropdown item, a button whose first four children are background images
 * cached as bg1 to bg4 after base construction; the casts throw if any of them is not a GImage.
 */
namespace SettingUI
{
	public class LanguageComboBoxNodeItem : FairyGUI.GButton
	{
		public FairyGUI.GImage bg1;
		public FairyGUI.GImage bg2;
		public FairyGUI.GImage bg3;
		public FairyGUI.GImage bg4;
		public const string URL = "ui://oo5yv8k9cabz4";

		public static LanguageComboBoxNodeItem CreateInstance()
		{
			return (LanguageComboBoxNodeItem)FairyGUI.UIPackage.CreateObject("SettingUI", "LanguageComboBoxNodeItem");
		}

		public LanguageComboBoxNodeItem()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			bg1 = (FairyGUI.GImage)GetChildAt(0);
			bg2 = (FairyGUI.GImage)GetChildAt(1);
			bg3 = (FairyGUI.GImage)GetChildAt(2);
			bg4 = (FairyGUI.GImage)GetChildAt(3);
		}
	}
}
