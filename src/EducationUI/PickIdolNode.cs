/*
 * Binds the idol picker's background, tips text, three PickIdolCellNode slots at children 2 to 4
 * and its show transition, after the base has built them.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	// Generated from FairyGUI

	public class PickIdolNode : GComponent
	{
		public const string URL = "ui://i5c3g3lsn78wtadjj6";

		public GGraph bg;
		public GTextField tipsLabel;
		public PickIdolCellNode idolNode1;
		public PickIdolCellNode idolNode2;
		public PickIdolCellNode idolNode3;
		public Transition showAni;

		public static PickIdolNode CreateInstance()
		{
			return (PickIdolNode)UIPackage.CreateObject("EducationUI","PickIdolNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			bg = (GGraph)GetChildAt(0);
			tipsLabel = (GTextField)GetChildAt(1);
			// Slot numbers run ahead of child indices: idolNode1 is child 2 and idolNode3 is child
			// 4.
			idolNode1 = (PickIdolCellNode)GetChildAt(2);
			idolNode2 = (PickIdolCellNode)GetChildAt(3);
			idolNode3 = (PickIdolCellNode)GetChildAt(4);
			showAni = this.GetTransitionAt(0);
		}
	}
}
