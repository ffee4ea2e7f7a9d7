/*
 * Top-level TestUI wrapper caching its single child, the TestAdapterNode at index 0, which in turn
 * holds the back button and clipping list.
 */
namespace TestUI
{
	public class TestMainNode : FairyGUI.GComponent
	{
		public TestAdapterNode adapterNode;
		public const string URL = "ui://szy81fhdqqb0f";

		public static TestMainNode CreateInstance()
		{
			return (TestMainNode)FairyGUI.UIPackage.CreateObject("TestUI", "TestMainNode");
		}

		public TestMainNode()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			adapterNode = (TestAdapterNode)GetChildAt(0);
		}
	}
}
