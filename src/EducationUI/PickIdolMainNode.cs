/*
 * Top of the idol picking screen; it binds its first child as the PickIdolAdapterNode wrapper,
 * which in turn holds the picker panel.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	// Generated from FairyGUI

	public class PickIdolMainNode : GComponent
	{
		public const string URL = "ui://i5c3g3lsn78wtadjj5";

		public PickIdolAdapterNode adapterNode;

		public static PickIdolMainNode CreateInstance()
		{
			return (PickIdolMainNode)UIPackage.CreateObject("EducationUI","PickIdolMainNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			adapterNode = (PickIdolAdapterNode)GetChildAt(0);
		}
	}
}
