/*
 * Holds the TransitionUI screen, caching its background image at child 0 and the
 * TransitionAdapterNode at child 1, through which the ani transition is reached.
 */
namespace TransitionUI
{
	public class TransitionNode : FairyGUI.GComponent
	{
		public FairyGUI.GImage bg;
		public TransitionAdapterNode adapterNode;
		public const string URL = "ui://bioigd0sqqb02";

		public static TransitionNode CreateInstance()
		{
			return (TransitionNode)FairyGUI.UIPackage.CreateObject("TransitionUI", "TransitionNode");
		}

		public TransitionNode()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			bg = (FairyGUI.GImage)GetChildAt(0);
			adapterNode = (TransitionAdapterNode)GetChildAt(1);
		}
	}
}
