/*
 * Top-level StartUI wrapper that caches its single child, the StartAdapterNode at index 0, giving
 * access to the logo and its transition.
 */
namespace StartUI
{
	public class StartNode : FairyGUI.GComponent
	{
		public StartAdapterNode adapterNode;
		public const string URL = "ui://w7ewtto3xj2q0";

		public static StartNode CreateInstance()
		{
			return (StartNode)FairyGUI.UIPackage.CreateObject("StartUI", "StartNode");
		}

		public StartNode()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			adapterNode = (StartAdapterNode)GetChildAt(0);
		}
	}
}
