/*
 * Wraps the language dropdown's popup component and, after base construction, caches its GList,
 * found at child 1, as list; child 0 has no field.
 */
namespace SettingUI
{
	public class LanguageComboBoxNodePopup : FairyGUI.GComponent
	{
		public FairyGUI.GList list;
		public const string URL = "ui://oo5yv8k9cabz5";

		public static LanguageComboBoxNodePopup CreateInstance()
		{
			return (LanguageComboBoxNodePopup)FairyGUI.UIPackage.CreateObject("SettingUI", "LanguageComboBoxNodePopup");
		}

		public LanguageComboBoxNodePopup()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			list = (FairyGUI.GList)GetChildAt(1);
		}
	}
}
