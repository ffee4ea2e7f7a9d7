/*
 * Caches the energy panel's background, title, count, description and time labels, ads button and
 * close button after base construction, so callers can fill the text and hook the clicks.
 */
namespace EnergyAddUI
{
	public class EnergyAddNode : FairyGUI.GComponent
	{
		public FairyGUI.GImage bg;
		public FairyGUI.GTextField titleLabel;
		public FairyGUI.GTextField countLabel;
		public FairyGUI.GTextField descLabel;
		public FairyGUI.GButton adsBtn;
		public CloseButton2 closeButton;
		public FairyGUI.GTextField timeLabel;
		public const string URL = "ui://ya89pgi2ra1o0";

		public static EnergyAddNode CreateInstance()
		{
			return (EnergyAddNode)FairyGUI.UIPackage.CreateObject("EnergyAddUI", "EnergyAddNode");
		}

		public EnergyAddNode()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			bg = (FairyGUI.GImage)GetChildAt(0);
			// Index 1 is skipped here and index 6 below; these indices follow the package's child
			// order.
			titleLabel = (FairyGUI.GTextField)GetChildAt(2);
			countLabel = (FairyGUI.GTextField)GetChildAt(3);
			descLabel = (FairyGUI.GTextField)GetChildAt(4);
			adsBtn = (FairyGUI.GButton)GetChildAt(5);
			closeButton = (CloseButton2)GetChildAt(7);
			timeLabel = (FairyGUI.GTextField)GetChildAt(8);
		}
	}
}
