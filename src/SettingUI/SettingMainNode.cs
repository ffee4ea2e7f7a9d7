/*
 * Top-level SettingUI wrapper that caches its one child, the SettingAdapterNode at index 0,
 * through which the settings panel is reached.
 */
namespace SettingUI
{
	public class SettingMainNode : FairyGUI.GComponent
	{
		public SettingAdapterNode adapterNode;
		public const string URL = "ui://oo5yv8k9qqb0r";

		public static SettingMainNode CreateInstance()
		{
			return (SettingMainNode)FairyGUI.UIPackage.CreateObject("SettingUI", "SettingMainNode");
		}

		public SettingMainNode()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			adapterNode = (SettingAdapterNode)GetChildAt(0);
		}
	}
}
