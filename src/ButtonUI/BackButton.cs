/*
 * Holds the BackButton package item and, once base construction has run, caches its first
 * controller in page so callers can switch its states.
 */
namespace ButtonUI
{
	public class BackButton : FairyGUI.GButton
	{
		public FairyGUI.Controller page;
		public const string URL = "ui://1urp4ybgfg78tadiwv";

		public static BackButton CreateInstance()
		{
			return (BackButton)FairyGUI.UIPackage.CreateObject("ButtonUI", "BackButton");
		}

		public BackButton()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			page = GetControllerAt(0);
		}
	}
}
