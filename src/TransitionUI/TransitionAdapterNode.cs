/*
 * Wraps a component whose only cached member is its first transition, stored as ani after base
 * construction so callers can play it.
 */
namespace TransitionUI
{
	public class TransitionAdapterNode : FairyGUI.GComponent
	{
		public FairyGUI.Transition ani;
		public const string URL = "ui://bioigd0snyer0";

		public static TransitionAdapterNode CreateInstance()
		{
			return (TransitionAdapterNode)FairyGUI.UIPackage.CreateObject("TransitionUI", "TransitionAdapterNode");
		}

		public TransitionAdapterNode()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			ani = GetTransitionAt(0);
		}
	}
}
