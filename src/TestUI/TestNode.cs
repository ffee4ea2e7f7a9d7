/*
 * Wraps a second test screen: a background graph at child 0 and a TestMAdapterNode at child 1,
 * cached once base construction from XML has finished.
 */
namespace TestUI
{
	public class TestNode : FairyGUI.GComponent
	{
		public FairyGUI.GGraph background;
		public TestMAdapterNode adapterNode;
		public const string URL = "ui://szy81fhdqqb0g";

		public static TestNode CreateInstance()
		{
			return (TestNode)FairyGUI.UIPackage.CreateObject("TestUI", "TestNode");
		}

		public TestNode()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			background = (FairyGUI.GGraph)GetChildAt(0);
			adapterNode = (TestMAdapterNode)GetChildAt(1);
		}
	}
}
