/*
 * Holds a test layout with a close button, a GList and a version label at children 0, 1 and 2,
 * cached after base construction; TestNode casts its child 1 to this type.
 */
namespace TestUI
{
	public class TestMAdapterNode : FairyGUI.GComponent
	{
		public FairyGUI.GButton closeButton;
		public FairyGUI.GList list;
		public FairyGUI.GTextField versionLabel;
		public const string URL = "ui://szy81fhdojsc0";

		public static TestMAdapterNode CreateInstance()
		{
			return (TestMAdapterNode)FairyGUI.UIPackage.CreateObject("TestUI", "TestMAdapterNode");
		}

		public TestMAdapterNode()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			closeButton = (FairyGUI.GButton)GetChildAt(0);
			list = (FairyGUI.GList)GetChildAt(1);
			versionLabel = (FairyGUI.GTextField)GetChildAt(2);
		}
	}
}
