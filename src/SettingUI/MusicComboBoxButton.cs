/*
 * Holds the music setting button, caching two background images, an icon, a title label and a
 * title group after base construction.
 */
namespace SettingUI
{
	public class MusicComboBoxButton : FairyGUI.GButton
	{
		public FairyGUI.GImage bg;
		public FairyGUI.GImage bg1;
		public FairyGUI.GImage getIcon;
		public FairyGUI.GTextField titleLabel;
		public FairyGUI.GGroup titleGroup;
		public const string URL = "ui://oo5yv8k9cabz9";

		public static MusicComboBoxButton CreateInstance()
		{
			return (MusicComboBoxButton)FairyGUI.UIPackage.CreateObject("SettingUI", "MusicComboBoxButton");
		}

		public MusicComboBoxButton()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			bg = (FairyGUI.GImage)GetChildAt(0);
			bg1 = (FairyGUI.GImage)GetChildAt(1);
			getIcon = (FairyGUI.GImage)GetChildAt(2);
			titleLabel = (FairyGUI.GTextField)GetChildAt(3);
			// Child 4 is skipped, so titleGroup is at index 5; the layout must keep this order.
			titleGroup = (FairyGUI.GGroup)GetChildAt(5);
		}
	}
}
