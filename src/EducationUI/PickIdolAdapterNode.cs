/*
 * Holds the PickIdolNode as its single bound child and is itself held by PickIdolMainNode, which
 * reaches the picker through adapterNode.mainNode.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	// Generated from FairyGUI

	public class PickIdolAdapterNode : GComponent
	{
		public const string URL = "ui://i5c3g3lsn78wtadjj3";

		public PickIdolNode mainNode;

		public static PickIdolAdapterNode CreateInstance()
		{
			return (PickIdolAdapterNode)UIPackage.CreateObject("EducationUI","PickIdolAdapterNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			mainNode = (PickIdolNode)GetChildAt(0);
		}
	}
}
