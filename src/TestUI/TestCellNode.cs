/*
 * Wraps a test list cell, a button whose first child, a GImage, is cached as bg after base
 * construction.
 */
namespace TestUI
{
	public class TestCellNode : FairyGUI.GButton
	{
		public FairyGUI.GImage bg;
		public const string URL = "ui://szy81fhdojsc1";

		public static TestCellNode CreateInstance()
		{
			return (TestCellNode)FairyGUI.UIPackage.CreateObject("TestUI", "TestCellNode");
		}

		public TestCellNode()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			bg = (FairyGUI.GImage)GetChildAt(0);
		}
	}
}
