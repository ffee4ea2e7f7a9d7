/*
 * Caches the settings panel's status controller, background, language label and the language,
 * music, sound, restore, subscription, support and user name controls after base construction.
 */
namespace SettingUI
{
	public class SettingNode : FairyGUI.GComponent
	{
		public FairyGUI.Controller status;
		public FairyGUI.GImage bg;
		public FairyGUI.GTextField languageLabel;
		public LanguageComboBoxNode languageBtn;
		public MusicComboBoxButton musicBtn;
		public SoundComboBoxButton soundBtn;
		public RestoreButton restireBtn;
		public RestoreButton cancelSubscriptionBtn;
		public SupportButton supportBtn;
		public UserNameNode userNameNode;
		public const string URL = "ui://oo5yv8k9l1yb0";

		public static SettingNode CreateInstance()
		{
			return (SettingNode)FairyGUI.UIPackage.CreateObject("SettingUI", "SettingNode");
		}

		public SettingNode()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			status = GetControllerAt(0);
			// Child 0 is skipped; indices 1 to 9 must keep this order, and each child must already
			// be of its cast type, which needs SettingUIBinder.BindAll to have run.
			bg = (FairyGUI.GImage)GetChildAt(1);
			languageLabel = (FairyGUI.GTextField)GetChildAt(2);
			languageBtn = (LanguageComboBoxNode)GetChildAt(3);
			musicBtn = (MusicComboBoxButton)GetChildAt(4);
			soundBtn = (SoundComboBoxButton)GetChildAt(5);
			restireBtn = (RestoreButton)GetChildAt(6);
			cancelSubscriptionBtn = (RestoreButton)GetChildAt(7);
			supportBtn = (SupportButton)GetChildAt(8);
			userNameNode = (UserNameNode)GetChildAt(9);
		}
	}
}
