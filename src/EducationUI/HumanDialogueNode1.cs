/*
 * Binds the inner dialogue box held as HumanDialogueNode.dialogNode: an icon loader at index 0 and
 * a text field at index 1.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	// Generated from FairyGUI

	public class HumanDialogueNode1 : GComponent
	{
		public const string URL = "ui://i5c3g3lsr96otadjka";

		public GLoader iconLoader;
		public GTextField title;

		public static HumanDialogueNode1 CreateInstance()
		{
			return (HumanDialogueNode1)UIPackage.CreateObject("EducationUI","HumanDialogueNode1");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			iconLoader = (GLoader)GetChildAt(0);
			title = (GTextField)GetChildAt(1);
		}
	}
}
