/*
 * Top level of the reward screen: its only bound child is the GetRewardAdapterNode, which in turn
 * exposes the close button and the reward panel.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	// Generated from FairyGUI

	public class GetRewardMainNode : GComponent
	{
		public const string URL = "ui://i5c3g3lslptdtadjnk";

		public GetRewardAdapterNode adapterNode;

		public static GetRewardMainNode CreateInstance()
		{
			return (GetRewardMainNode)UIPackage.CreateObject("EducationUI","GetRewardMainNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			adapterNode = (GetRewardAdapterNode)GetChildAt(0);
		}
	}
}
