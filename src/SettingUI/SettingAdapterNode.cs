/*
 * Holds the settings adapter layer, caching a full-screen close button at child 0, the SettingNode
 * panel at child 1 and a second close button at child 2 after base construction.
 */
namespace SettingUI
{
	public class SettingAdapterNode : FairyGUI.GComponent
	{
		public FairyGUI.GButton fullScreenCloseButton;
		public SettingNode mainNode;
		public FairyGUI.GButton closeButton;
		public const string URL = "ui://oo5yv8k9h7o83";

		public static SettingAdapterNode CreateInstance()
		{
			return (SettingAdapterNode)FairyGUI.UIPackage.CreateObject("SettingUI", "SettingAdapterNode");
		}

		public SettingAdapterNode()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			fullScreenCloseButton = (FairyGUI.GButton)GetChildAt(0);
			mainNode = (SettingNode)GetChildAt(1);
			closeButton = (FairyGUI.GButton)GetChildAt(2);
		}
	}
}
