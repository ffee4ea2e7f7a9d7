/*
 * Wraps the ButtonUI CloseButton item; after the base builds it from XML, closeIcon caches child
 * 0, which must be a GImage or the cast throws.
 */
namespace ButtonUI
{
	public class CloseButton : FairyGUI.GButton
	{
		public FairyGUI.GImage closeIcon;
		public const string URL = "ui://1urp4ybglb8ha66";

		public static CloseButton CreateInstance()
		{
			return (CloseButton)FairyGUI.UIPackage.CreateObject("ButtonUI", "CloseButton");
		}

		public CloseButton()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			closeIcon = (FairyGUI.GImage)GetChildAt(0);
		}
	}
}
