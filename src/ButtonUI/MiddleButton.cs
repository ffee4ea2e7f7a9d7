/*
 * Wraps the MiddleButton item, caching its first controller as page and its first child, a GGraph,
 * as shadow once base construction from XML has finished.
 */
namespace ButtonUI
{
	public class MiddleButton : FairyGUI.GButton
	{
		public FairyGUI.Controller page;
		public FairyGUI.GGraph shadow;
		public const string URL = "ui://1urp4ybgry8dtadiwt";

		public static MiddleButton CreateInstance()
		{
			return (MiddleButton)FairyGUI.UIPackage.CreateObject("ButtonUI", "MiddleButton");
		}

		public MiddleButton()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			page = GetControllerAt(0);
			shadow = (FairyGUI.GGraph)GetChildAt(0);
		}
	}
}
