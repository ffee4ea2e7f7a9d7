/*
 * Middle layer between IdolManageMainNode and IdolManageNode: it binds child 0 as the
 * IdolManageNode, which the main node reaches as adapterNode.mainNode.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	// Generated from FairyGUI

	public class IdolManageAdapterNode : GComponent
	{
		public const string URL = "ui://i5c3g3lsr96otadjks";

		public IdolManageNode mainNode;

		public static IdolManageAdapterNode CreateInstance()
		{
			return (IdolManageAdapterNode)UIPackage.CreateObject("EducationUI","IdolManageAdapterNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			mainNode = (IdolManageNode)GetChildAt(0);
		}
	}
}
