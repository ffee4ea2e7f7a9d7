/*
 * Binds a reward wrapper component's two children: a full-screen close button and the
 * GetRewardNode panel that it holds.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	// Generated from FairyGUI

	public class GetRewardAdapterNode : GComponent
	{
		public const string URL = "ui://i5c3g3lslptdtadjnj";

		public GButton fullScreenCloseButton;
		public GetRewardNode mainNode;

		public static GetRewardAdapterNode CreateInstance()
		{
			return (GetRewardAdapterNode)UIPackage.CreateObject("EducationUI","GetRewardAdapterNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Child order is also draw order, so the panel at index 1 is drawn over the close
			// button wherever the two overlap.
			fullScreenCloseButton = (GButton)GetChildAt(0);
			mainNode = (GetRewardNode)GetChildAt(1);
		}
	}
}
