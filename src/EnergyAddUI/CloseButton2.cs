/*
 * Wraps the EnergyAddUI CloseButton2 item, the type EnergyAddNode casts child 7 to; closeIcon
 * caches its first child after base construction.
 */
namespace EnergyAddUI
{
	public class CloseButton2 : FairyGUI.GButton
	{
		public FairyGUI.GImage closeIcon;
		public const string URL = "ui://ya89pgi2ra1o7";

		public static CloseButton2 CreateInstance()
		{
			return (CloseButton2)FairyGUI.UIPackage.CreateObject("EnergyAddUI", "CloseButton2");
		}

		public CloseButton2()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			closeIcon = (FairyGUI.GImage)GetChildAt(0);
		}
	}
}
