/*
 * Wraps a cell made of two graphs, background at child 0 and graph at child 1, cached after base
 * construction; the casts throw if either is not a GGraph.
 */
namespace TestUI
{
	public class TestClippingCellNode : FairyGUI.GComponent
	{
		public FairyGUI.GGraph background;
		public FairyGUI.GGraph graph;
		public const string URL = "ui://szy81fhdwjnxe";

		public static TestClippingCellNode CreateInstance()
		{
			return (TestClippingCellNode)FairyGUI.UIPackage.CreateObject("TestUI", "TestClippingCellNode");
		}

		public TestClippingCellNode()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			background = (FairyGUI.GGraph)GetChildAt(0);
			graph = (FairyGUI.GGraph)GetChildAt(1);
		}
	}
}
