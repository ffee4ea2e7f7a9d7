/*
 * Registers the four EnergyAddUI wrapper types by URL; EnergyAddNode and CloseButton2 must be
 * registered for the casts in EnergyAddAdapterNode and EnergyAddNode to succeed.
 */
namespace EnergyAddUI
{
	public class EnergyAddUIBinder
	{
		public static void BindAll()
		{
            FairyGUI.UIObjectFactory.SetPackageItemExtension(EnergyAddNode.URL, typeof(EnergyAddNode));
            FairyGUI.UIObjectFactory.SetPackageItemExtension(CloseButton2.URL, typeof(CloseButton2));
            FairyGUI.UIObjectFactory.SetPackageItemExtension(EnergyAddAdapterNode.URL, typeof(EnergyAddAdapterNode));
            FairyGUI.UIObjectFactory.SetPackageItemExtension(EnergyAddMainNode.URL, typeof(EnergyAddMainNode));

        }
	}
}
