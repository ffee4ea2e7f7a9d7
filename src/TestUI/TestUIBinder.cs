/*
 * Registers the seven TestUI wrapper types by URL; TestMainNode, TestNode and TestAdapterNode cast
 * their children to other registered types, so all of these must be bound before any is created.
 */
namespace TestUI
{
	public class TestUIBinder
	{
		public static void BindAll()
		{
            FairyGUI.UIObjectFactory.SetPackageItemExtension(TestMAdapterNode.URL, typeof(TestMAdapterNode));
            FairyGUI.UIObjectFactory.SetPackageItemExtension(TestCellNode.URL, typeof(TestCellNode));
            FairyGUI.UIObjectFactory.SetPackageItemExtension(TestMainNode.URL, typeof(TestMainNode));
            FairyGUI.UIObjectFactory.SetPackageItemExtension(TestNode.URL, typeof(TestNode));
            FairyGUI.UIObjectFactory.SetPackageItemExtension(TestAdapterNode.URL, typeof(TestAdapterNode));
            FairyGUI.UIObjectFactory.SetPackageItemExtension(TestListClippingNode.URL, typeof(TestListClippingNode));
            FairyGUI.UIObjectFactory.SetPackageItemExtension(TestClippingCellNode.URL, typeof(TestClippingCellNode));

        }
	}
}
