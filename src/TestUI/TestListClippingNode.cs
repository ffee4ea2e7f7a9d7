/*
 * Caches a list and the two graphs around it after base construction, all by index: background at
 * 0, list at 1 and maskGraph at 2.
 */
namespace TestUI
{
	public class TestListClippingNode : FairyGUI.GComponent
	{
		public FairyGUI.GGraph background;
		public FairyGUI.GList list;
		public FairyGUI.GGraph maskGraph;
		public const string URL = "ui://szy81fhdwjnxd";

		public static TestListClippingNode CreateInstance()
		{
			return (TestListClippingNode)FairyGUI.UIPackage.CreateObject("TestUI", "TestListClippingNode");
		}

		public TestListClippingNode()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			background = (FairyGUI.GGraph)GetChildAt(0);
			list = (FairyGUI.GList)GetChildAt(1);
			maskGraph = (FairyGUI.GGraph)GetChildAt(2);
		}
	}
}
