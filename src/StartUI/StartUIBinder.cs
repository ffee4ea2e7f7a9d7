/*
 * Registers StartNode and StartAdapterNode by URL; the child cast in StartNode needs the adapter
 * registration.
 */
namespace StartUI
{
	public class StartUIBinder
	{
		public static void BindAll()
		{
            FairyGUI.UIObjectFactory.SetPackageItemExtension(StartNode.URL, typeof(StartNode));
            FairyGUI.UIObjectFactory.SetPackageItemExtension(StartAdapterNode.URL, typeof(StartAdapterNode));

        }
	}
}
