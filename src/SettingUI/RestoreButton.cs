/*
 * Wraps the restore button item; SettingNode casts two of its children to this type, and bg caches
 * child 0 after base construction.
 */
namespace SettingUI
{
	public class RestoreButton : FairyGUI.GButton
	{
		public FairyGUI.GImage bg;
		public const string URL = "ui://oo5yv8k9cabzb";

		public static RestoreButton CreateInstance()
		{
			return (RestoreButton)FairyGUI.UIPackage.CreateObject("SettingUI", "RestoreButton");
		}

		public RestoreButton()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			bg = (FairyGUI.GImage)GetChildAt(0);
		}
	}
}
