/*
 * Binds a dialogue component's two controllers, its HumanDialogueNode1 child and its two
 * transitions, once the base constructor has built them from the package data.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	// Generated from FairyGUI

	public class HumanDialogueNode : GComponent
	{
		public const string URL = "ui://i5c3g3lsr96otadjk9";

		public Controller side;
		public Controller page;
		public HumanDialogueNode1 dialogNode;
		public Transition showAni;
		public Transition hideAni;

		public static HumanDialogueNode CreateInstance()
		{
			return (HumanDialogueNode)UIPackage.CreateObject("EducationUI","HumanDialogueNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			side = this.GetControllerAt(0);
			page = this.GetControllerAt(1);
			dialogNode = (HumanDialogueNode1)GetChildAt(0);
			// Transitions are also indexed apart from children, so showAni is transition 0 even
			// though child 0 is dialogNode.
			showAni = GetTransitionAt(0);
			hideAni = GetTransitionAt(1);
		}
	}
}
