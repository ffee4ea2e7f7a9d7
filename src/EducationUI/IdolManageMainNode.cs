/*
 * Outermost idol management component; its only bound child, index 0, is the
 * IdolManageAdapterNode, so the management panel is reached through adapterNode.mainNode.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	// Generated from FairyGUI

	public class IdolManageMainNode : GComponent
	{
		public const string URL = "ui://i5c3g3lsr96otadjku";

		public IdolManageAdapterNode adapterNode;

		public static IdolManageMainNode CreateInstance()
		{
			return (IdolManageMainNode)UIPackage.CreateObject("EducationUI","IdolManageMainNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			adapterNode = (IdolManageAdapterNode)GetChildAt(0);
		}
	}
}
